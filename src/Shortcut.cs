using System;
using System.IO;

namespace obteVex
{
    /// <summary>
    /// 快捷方式与收藏夹
    /// </summary>
    public static class Shortcut
    {
        public static void CreateShortcut(string lnkFilePath, string targetPath, string workingDir, string description, string iconLocation)
        {
            // Late-bound COM: member names are resolved only at run time, so a misspelled one
            // fails when it is called.
            dynamic shell = Activator.CreateInstance(Type.GetTypeFromProgID("WScript.Shell"));
            dynamic link = shell.CreateShortcut(lnkFilePath);
            link.TargetPath = targetPath;
            link.WorkingDirectory = workingDir;
            link.Description = description;
            if (!string.IsNullOrEmpty(iconLocation))
            {
                link.IconLocation = iconLocation;
            }
            link.Save();
        }

        public static void CreateProgramsShortcut(string targetPath, string shortcutName, string description, string iconLocation, string dirName)
        {
            // A null dirName puts the shortcut directly in the Start menu Programs folder.
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Programs), dirName ?? "");
            Directory.CreateDirectory(dir);
            // The shortcut starts in the target's own folder.
            CreateShortcut(Path.Combine(dir, shortcutName + ".lnk"), targetPath, Path.GetDirectoryName(targetPath), description, iconLocation);
        }

        public static void AddFavorites(string url, string name, string description, string iconLocation, string dirName)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Favorites), dirName ?? "");
            Directory.CreateDirectory(dir);
            string text = "[InternetShortcut]\r\nURL=" + url + "\r\n";
            if (!string.IsNullOrEmpty(iconLocation))
            {
                text += "IconFile=" + iconLocation + "\r\n";
            }
            // An existing favorite with the same name is overwritten, and IconIndex 0 picks the
            // first icon.
            File.WriteAllText(Path.Combine(dir, name + ".url"), text + "IconIndex=0\r\n");
        }

        public static string GetDeskDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
        }
    }
}
