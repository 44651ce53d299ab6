/*
 * Declares a readable and writable AccessPoint string that setting classes expose.
 */
namespace AdminConsole.ServiceReference
{
    public interface IServiceSetting
    {
        string AccessPoint { get; set; }
    }
}
