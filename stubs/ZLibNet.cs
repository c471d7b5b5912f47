// Stand-in for the ZLibNet zip library, which no registry here serves. It keeps only the members
// that frmExportBatch and frmImportOutfile call and hands the work on to System.IO.Compression.
// Items are Windows patterns such as folder\*.* or *.*, where *.* means every file.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text.RegularExpressions;

namespace ZLibNet
{
    public enum enIfFileExist { Overwrite }

    internal static class Pattern
    {
        public static string Local(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar);
        }

        public static string Mask(string mask)
        {
            return mask == "*.*" ? "*" : mask;
        }

        public static bool Matches(string mask, string fileName)
        {
            string pattern = "^" + Regex.Escape(Mask(mask)).Replace(@"\*", ".*").Replace(@"\?", ".") + "$";
            return Regex.IsMatch(fileName, pattern, RegexOptions.IgnoreCase);
        }
    }

    public class Zipper
    {
        public string ZipFile;
        public List<string[]> ItemList = new List<string[]>();
        public bool Recurse;

        public void Zip()
        {
            using (FileStream output = File.Create(Pattern.Local(ZipFile)))
            using (ZipArchive archive = new ZipArchive(output, ZipArchiveMode.Create))
            {
                foreach (string item in ItemList.SelectMany(items => items))
                {
                    string local = Pattern.Local(item);
                    string folder = Path.GetDirectoryName(local);
                    if (folder == string.Empty) folder = ".";
                    SearchOption option = Recurse ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                    foreach (string file in Directory.GetFiles(folder, Pattern.Mask(Path.GetFileName(local)), option))
                    {
                        string entry = file.Substring(folder.Length).TrimStart(Path.DirectorySeparatorChar).Replace(Path.DirectorySeparatorChar, '/');
                        archive.CreateEntryFromFile(file, entry);
                    }
                }
            }
        }
    }

    public class UnZipper
    {
        public string Destination;
        public enIfFileExist IfFileExist;
        public List<string[]> ItemList = new List<string[]>();
        public bool Recurse;
        public bool NoDirectoryNames;
        public string ZipFile;

        public void UnZip()
        {
            string destination = Pattern.Local(Destination);
            using (ZipArchive archive = System.IO.Compression.ZipFile.OpenRead(Pattern.Local(ZipFile)))
            {
                foreach (ZipArchiveEntry entry in archive.Entries)
                {
                    bool nested = entry.FullName.Contains("/");
                    if (entry.Name == string.Empty || (nested && !Recurse)) continue;
                    if (!ItemList.SelectMany(items => items).Any(mask => Pattern.Matches(mask, entry.Name))) continue;
                    string target = Path.Combine(destination, NoDirectoryNames ? entry.Name : entry.FullName.Replace('/', Path.DirectorySeparatorChar));
                    Directory.CreateDirectory(Path.GetDirectoryName(target));
                    entry.ExtractToFile(target, IfFileExist == enIfFileExist.Overwrite);
                }
            }
        }
    }
}
