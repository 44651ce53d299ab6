using Xunit;
namespace Tests.Common { public class SmokeTests { [Fact] public void Runs() { Assert.True(true); } } }
