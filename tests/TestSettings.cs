using Xunit;

// The WCF tests (Common and Session) both start ServiceHosts, and Mono reads its configuration
// sections lazily and not thread-safely; the certificate tests set PATH for the whole process.
// So test classes run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]
