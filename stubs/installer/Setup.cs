// Stand-in for a module's silent installer (setup.exe -s -f1"response file" -f2"result log").
// It installs nothing: it records the install, with the files that its response file's
// SourceFolder holds, and writes the result log, asking for a restart when the response file
// says BootOption=3. With a zip appended (see site.sh) it is a self-extracting package, which
// "-o -d folder" unpacks into folder.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;

static class Setup
{
    static int Main(string[] args)
    {
        int folderIndex = Array.IndexOf(args, "-d") + 1;
        if (folderIndex > 0)
        {
            Directory.CreateDirectory(args[folderIndex]);
            using (ZipArchive package = ZipFile.OpenRead(Assembly.GetExecutingAssembly().Location))
            {
                foreach (ZipArchiveEntry entry in package.Entries)
                {
                    entry.ExtractToFile(Path.Combine(args[folderIndex], entry.FullName), true);
                }
            }
            return 0;
        }

        string here = AppDomain.CurrentDomain.BaseDirectory;
        string productFile = Path.Combine(here, "product.txt");
        string product = File.Exists(productFile) ? File.ReadAllText(productFile).Trim() : new DirectoryInfo(here).Name;
        string response = args.Where(a => a.StartsWith("-f1")).Select(a => a.Substring(3).Trim('"')).FirstOrDefault();
        string resultLog = args.Where(a => a.StartsWith("-f2")).Select(a => a.Substring(3).Trim('"')).FirstOrDefault();

        // Records go to STANDIN_INSTALL_DIR, else the temp folder's standin-installs.
        string records = Environment.GetEnvironmentVariable("STANDIN_INSTALL_DIR") ?? Path.Combine(Path.GetTempPath(), "standin-installs");
        Directory.CreateDirectory(records);
        File.AppendAllText(Path.Combine(records, "installed.txt"), product + "\t" + string.Join(" ", args) + Environment.NewLine);

        bool reboot = false;
        if (response != null)
        {
            foreach (string line in File.ReadAllLines(response))
            {
                // A relative SourceFolder is taken under the shared data folder, where the wizard
                // leaves its downloads.
                if (line.StartsWith("SourceFolder="))
                {
                    string source = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), line.Substring(13));
                    string target = Path.Combine(records, product);
                    Directory.CreateDirectory(target);
                    foreach (string file in Directory.GetFiles(source, "*.pdf"))
                    {
                        File.Copy(file, Path.Combine(target, Path.GetFileName(file)), true);
                    }
                }
                reboot |= line == "BootOption=3";
            }
        }
        if (resultLog != null)
        {
            File.WriteAllText(resultLog, "[ResponseResult]\r\nResultCode=0\r\n" + (reboot ? "Reboot=1\r\n" : ""));
        }
        return 0;
    }
}
