// Stand-in for Assemblies.Ftp.FileSystem: the user's folders are plain folders on disk.
namespace Assemblies.Ftp.FileSystem
{
    public interface IFileSystemClassFactory
    {
        /// <summary>Root folder of a signed-in user's session.</summary>
        string Create(string diretorioInicial);
    }

    public class StandardFileSystemClassFactory : IFileSystemClassFactory
    {
        public string Create(string diretorioInicial)
        {
            return diretorioInicial;
        }
    }
}
