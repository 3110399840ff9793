/*
 * Compresses a folder tree into a zip archive, adds files to a new or existing archive, and
 * extracts an archive into a folder, all through SharpZipLib. ZipFiles collects paths with the
 * recursive GenerateFileList and writes them into a ZipOutputStream. AddToZipFile uses ZipFile's
 * batched update. UnZipFiles walks a ZipInputStream, counting entries first with QtdFilesInZip for
 * the progress callback and checking each target with DentroDaPasta before writing. The shorter
 * overloads fill in defaults and pass on to the fullest form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Collections;
using System.Windows.Forms;

using ICSharpCode.SharpZipLib.Zip;

namespace Alnolor.Componentes
{
    public static class ZipUtil
    {
        /// <summary>
        /// Progress callback receiving the current file or entry name, its 1-based position and the
        /// total count.
        /// </summary>
        public delegate void AtualizaProgressBarDelegate(string arquivo, int indiceAtual, int total);

        /// <summary>
        /// Entry names are paths relative to the parent of inputFolderPath, so the folder's own
        /// name becomes the top level inside the archive.
        /// </summary>
        public static void ZipFiles(string inputFolderPath, string outputPathAndFile, string password)
        {
            ArrayList ar = GenerateFileList(inputFolderPath);
            // Example: for C:\dados\fotos the parent C:\dados has length 8, plus 1 for the
            // separator gives 9, so C:\dados\fotos\a.jpg becomes entry fotos\a.jpg. For a root
            // parent such as C:\ the separator is already counted. A root input folder has no
            // parent, so GetParent returns null and this line throws.
            int TrimLength = (Directory.GetParent(inputFolderPath)).ToString().Length;
            if (!(Directory.GetParent(inputFolderPath)).ToString().EndsWith(Path.DirectorySeparatorChar.ToString()))
                TrimLength += 1; //add one for the last osep
            FileStream ostream;
            byte[] obuffer;
            string outPath = outputPathAndFile;
            ZipOutputStream oZipStream = new ZipOutputStream(File.Create(outPath)); // create zip stream

            // A null or empty password leaves the archive unencrypted.
            if (password != null && password != String.Empty)
                oZipStream.Password = password;

            // Compression level on SharpZipLib's 0 to 9 scale.
            oZipStream.SetLevel(5);
            ZipEntry oZipEntry;

            foreach (string Fil in ar) // for each file, generate a zipentry
            {
                // The entry is added before the directory check, so an empty folder recorded with
                // a trailing slash becomes an entry with no data.
                oZipEntry = new ZipEntry(Fil.Remove(0, TrimLength));
                oZipStream.PutNextEntry(oZipEntry);

                if (!Fil.EndsWith(@"/")) // if a file ends with '/' its a directory
                {
                    ostream = File.OpenRead(Fil);

                    // The whole file goes into one buffer sized to its length, so memory use grows
                    // with the largest file.
                    obuffer = new byte[ostream.Length];
                    ostream.Read(obuffer, 0, obuffer.Length);
                    oZipStream.Write(obuffer, 0, obuffer.Length);

                    ostream.Close();
                }
            }
            // Finish writes the archive's central directory, without which the zip cannot be
            // listed; Close then releases the underlying file.
            oZipStream.Finish();
            oZipStream.Close();
        }

        public static void AddToZipFile(string ZipOrigem, List<string> Arquivos)
        {
            // Defaults to an empty password, no progress callback and full paths.
            AddToZipFile(ZipOrigem, Arquivos, string.Empty, null);
        }

        public static void AddToZipFile(string ZipOrigem, List<string> Arquivos, string password, AtualizaProgressBarDelegate metodo)
        {
            AddToZipFile(ZipOrigem, Arquivos, password, metodo, true);
        }

        /// <summary>
        /// Opens the archive if it exists, otherwise creates it. BeginUpdate queues every Add, and
        /// CommitUpdate writes them in one pass, so nothing reaches disk if an Add throws first. An
        /// empty list commits no changes.
        /// </summary>
        public static void AddToZipFile(string ZipOrigem, List<string> Arquivos, string password, AtualizaProgressBarDelegate metodo,  bool AddFullPath)
        {
            ZipFile zf = null;
            if (!File.Exists(ZipOrigem))
            {
                zf = ZipFile.Create(ZipOrigem);
            }
            else
            {
                zf = new ZipFile(ZipOrigem);
            }
            zf.Password = password;
            zf.BeginUpdate();
            for (int i = 0; i < Arquivos.Count; i++)
            {
                // The callback runs before each add, with positions 1 to Arquivos.Count.
                if (metodo != null)
                    metodo(Arquivos[i], (i + 1), Arquivos.Count);
                
                // With AddFullPath false only the file name is stored, so files with the same name
                // from different folders map to the same entry name.
                if (AddFullPath)
                    zf.Add(Arquivos[i]);
                else
                    zf.Add(Arquivos[i], Path.GetFileName( Arquivos[i]));
            }
            zf.CommitUpdate();
            zf.Close();
        }
        
        /// <summary>
        /// Depth-first listing: a directory's files come first, then each subdirectory's list in
        /// turn. A directory with neither files nor subdirectories is added as Dir plus "/" so it
        /// survives as an empty entry. A directory with no files but with subdirectories is not
        /// listed itself.
        /// </summary>
        private static ArrayList GenerateFileList(string Dir)
        {
            ArrayList fils = new ArrayList();
            bool Empty = true;
            foreach (string file in Directory.GetFiles(Dir)) // add each file in directory
            {
                fils.Add(file);
                Empty = false;
            }

            if (Empty)
            {
                if (Directory.GetDirectories(Dir).Length == 0) // if directory is completely empty, add it
                {
                    fils.Add(Dir + "/");
                }
            }

            foreach (string dirs in Directory.GetDirectories(Dir)) // recursive
            {
                foreach (object obj in GenerateFileList(dirs))
                {
                    fils.Add(obj);
                }
            }
            return fils; // return file list
        }

        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile, bool ReplaceFiles, bool ExtractFullPath)
        {
            UnZipFiles(zipPathAndFile, outputFolder, password, deleteZipFile, ReplaceFiles, ExtractFullPath, null);
        }

        /// <summary>
        /// The archive is read twice, once by QtdFilesInZip to get the total for progress and once
        /// here to extract.
        /// </summary>
        public static void UnZipFiles(string zipPathAndFile, string outputFolder, string password, bool deleteZipFile, bool ReplaceFiles, bool ExtractFullPath, AtualizaProgressBarDelegate metodo)
        {
            ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile));
            if (password != null && password != String.Empty)
                s.Password = password;

            ZipEntry theEntry;
            string tmpEntry = String.Empty;
            bool gravaNovo;
            string extractPath = outputFolder.Trim();
            //pasta de destino
            if (!extractPath.EndsWith(@"\"))
                extractPath += @"\\";

            // The total is computed even when no callback is given.
            int QtdTotalArqWin = QtdFilesInZip(zipPathAndFile, password);
            int i = 0;

            while ((theEntry = s.GetNextEntry()) != null)
            {
                if (metodo != null)
                {
                    // i counts every entry, including directories and files that end up skipped,
                    // so the final callback reports i equal to the total.
                    i++;
                    metodo(theEntry.Name, i, QtdTotalArqWin);
                }

                // Holds the name part after the last separator; it is empty for directory entries,
                // which are skipped below.
                string directoryName = Path.GetFileName(theEntry.Name);

                // extractPath always ends with a backslash after the step above, so this runs for
                // every entry; CreateDirectory does nothing when the folder exists.
                if (extractPath != "")
                    Directory.CreateDirectory(extractPath);

                if (directoryName != String.Empty)
                {
                    string fileName;
                    // ExtractFullPath keeps the entry's inner folders; otherwise everything lands
                    // flat in the destination.
                    if (ExtractFullPath)
                        fileName = extractPath + theEntry.Name;
                    else
                        fileName = extractPath + Path.GetFileName(theEntry.Name);
                    //Corrigo nome do arquivo
                    fileName = fileName.Replace(@"\ ", @"\");

                    // An entry whose name resolves outside the destination, such as ..\..\x.txt,
                    // is not written.
                    gravaNovo = DentroDaPasta(extractPath, fileName);
                    // When ReplaceFiles is false an existing file is kept and the entry's data is
                    // not read.
                    if (gravaNovo && !ReplaceFiles)
                    {
                        if (File.Exists(fileName))
                            gravaNovo = false;
                    }

                    if (gravaNovo)
                    {
                        //Checa se a pasta de destino existe, e cria
                        //caso nao exista:
                        string filePath = Path.GetDirectoryName(fileName);
                        if (!Directory.Exists(filePath))
                            Directory.CreateDirectory(filePath);

                        FileStream streamWriter = File.Create(fileName);

                        int size = 2048;

                        byte[] taum = new byte[2048];

                        // Copies the current entry in 2048-byte chunks; Read returns 0 at the end
                        // of the entry.
                        while (true)
                        {
                            size = s.Read(taum, 0, taum.Length);
                            if (size > 0)
                            {
                                streamWriter.Write(taum, 0, size);
                            }
                            else
                            {
                                break;
                            }
                        }

                        streamWriter.Close();

                    }
                }
            }

            s.Close();

            // The zip is deleted only after its stream is closed, since an open handle would block
            // the delete.
            if (deleteZipFile)
                File.Delete(zipPathAndFile);


        }

        /// <summary>
        /// A separator is appended to the base so that C:\out does not accept C:\outro\a.txt as
        /// inside it. Both paths are made absolute first, which resolves ".." segments. The
        /// comparison ignores case, as Windows paths do.
        /// </summary>
        private static bool DentroDaPasta(string pastaBase, string caminho)
        {
            string baseCompleta = Path.GetFullPath(pastaBase);
            if (!baseCompleta.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseCompleta += Path.DirectorySeparatorChar;
            string caminhoCompleto = Path.GetFullPath(caminho);
            return caminhoCompleto.StartsWith(baseCompleta, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Counts every entry, directories included, using its own stream with the same password
        /// handling.
        /// </summary>
        private static int QtdFilesInZip(string zipPathAndFile, string password)
        {
            ZipInputStream s = new ZipInputStream(File.OpenRead(zipPathAndFile));
            if (password != null && password != String.Empty)
                s.Password = password;

            ZipEntry theEntry;
            int i = 0;
            while ((theEntry = s.GetNextEntry()) != null)
            {
                i++;
            }
            s.Close();
            return i;
        }
    }
}
