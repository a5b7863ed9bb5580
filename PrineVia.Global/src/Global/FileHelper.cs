/*
 * Groups file-system helpers: Newtonsoft JSON reading and writing of a file, moving files into
 * folders after deleting a file of the same name, a sibling backup folder, age-based cleanup of
 * log-like files, and retrying wrappers for read, move, delete and copy. IsFileReadable, TryMove,
 * TryDelete and TryCopy share one loop: the attempt count is clamped to 1..100, each failure
 * decrements a countdown, and while attempts remain the thread forces a garbage collection and
 * sleeps. The path overloads of TryMove, TryDelete and TryCopy wrap the path in a FileInfo and
 * forward to the FileInfo version. Overloads without an out parameter discard the last exception.
 * Two further methods write files from Base64 text or from a URL download.
 */
using System.Globalization;
using Newtonsoft.Json;

namespace PrineVia.Global
{
  public static class FileHelper
  {
    /// <summary>
    /// File.CreateText creates the file or truncates an existing one. The serializer uses default
    /// settings, so the output is unindented.
    /// </summary>
    public static void SerializeJson<T>(this FileInfo targetFile, T obj)
    { 
      using (var sw = File.CreateText(targetFile.FullName)) 
      {
        var serializer = new JsonSerializer();
        serializer.Serialize(sw, obj);
      }
    }

    /// <summary>
    /// Reads the file with default serializer settings and casts the untyped result to T.
    /// </summary>
    public static T DeserializeJson<T>(this FileInfo sourceFile)
    { 
      using (var sr = File.OpenText(sourceFile.FullName)) 
      {
        var serializer = new JsonSerializer();
        return (T)serializer.Deserialize(sr, typeof(T));
      }
    }

    public static string GetKey()
    {
      // Gives the 32 hex digits of a new GUID with its four hyphens removed.
      return Guid.NewGuid().ToString().Replace("-", "");
    }

    public static void CheckFolderExists(DirectoryInfo rootFolder, string[] subFolders)
    {
      // A null list creates nothing and existing subfolders are left alone. A nested name such as
      // "a/b" is created in one step, because CreateDirectory builds every missing level.
      if (subFolders == null)
      {
        return;
      }
      foreach (var folder in subFolders)
      {
        var path = Path.Combine(rootFolder.FullName, folder);
        if (!Directory.Exists(path))
        {
          Directory.CreateDirectory(path);
        }
      }
    }

    public static FileInfo MoveToFolder(FileInfo file, DirectoryInfo root, string folder)
    {
      // The folder under root must already exist. A file of the same name there is deleted first,
      // because MoveTo without overwrite fails on an existing destination.
      var filename = Path.Combine(root.FullName, folder, file.Name);
      if (File.Exists(filename))
      {
        File.Delete(filename);
      }
      file.MoveTo(filename);
      // Returns a fresh FileInfo for the new location.
      return new FileInfo(filename);
    }

    /// <summary>
    /// Same as the overload above, but places the file directly in root.
    /// </summary>
    public static FileInfo MoveToFolder(FileInfo file, DirectoryInfo root)
    {
      var filename = Path.Combine(root.FullName, file.Name);
      if (File.Exists(filename))
      {
        File.Delete(filename);
      }
      file.MoveTo(filename);
      return new FileInfo(filename);
    }

    /// <summary>
    /// Sichere die angegebene Datei in einem Backup-Ordner. Der Backup-Ordner wird 
    /// jeweils direkt unter dem übergeordneten Verzeichnis als File-Back-Ordner erstellt. 
    /// Wenn der Backup-Ordner noch nicht existiert, wird dieser zusammen mit der Datei angelegt. 
    /// Existiert sie bereits, wird sie mit der neuen Datei überschrieben.
    /// </summary>
    /// <param name="fileName">zu sichernde Datei</param>
    public static void SaveBackup(string fileName)
    {
      FileInfo file = new FileInfo(fileName);

      if (!file.Exists)
        return;

      // Because dirName is an absolute path, Path.Combine below returns it unchanged. The backup
      // folder is therefore a sibling named after the file's folder plus "-back", e.g. data/in
      // becomes data/in-back.
      DirectoryInfo rootPath = file.Directory.Parent;
      var dirName = file.DirectoryName + "-back";
      DirectoryInfo backupDir = new DirectoryInfo(Path.Combine(rootPath.FullName, dirName));
      if (!backupDir.Exists)
      {
        backupDir = Directory.CreateDirectory(backupDir.FullName);
      }
      // Overwrites an earlier backup of the same file name.
      file.CopyTo(Path.Combine(backupDir.FullName, file.Name), true);
    }

    /// <summary>
    /// Returns the number of deleted files. A missing or empty root returns 0, and an empty pattern
    /// means "*".
    /// </summary>
    public static int ReorgFolder(string reorgRootFolder, string folderNamePattern, string fileNamePattern, int maxDaysAge)
    {
      var cnt = 0;

      if (string.IsNullOrEmpty(reorgRootFolder)) { return cnt; }
      var rootFolder = new DirectoryInfo(reorgRootFolder);
      if (!rootFolder.Exists) { return cnt; }

      if (string.IsNullOrEmpty(folderNamePattern)) { folderNamePattern = "*"; }
      if (string.IsNullOrEmpty(fileNamePattern)) { fileNamePattern = "*"; }

      // Verzeichnisse beginnend bei root rekursiv durchsuchen
      var folders = rootFolder.GetDirectories(folderNamePattern, SearchOption.AllDirectories);
      // GetDirectories with AllDirectories returns matching subfolders at any depth but not the
      // root itself. Files lying directly in the root are therefore never examined.
      foreach (var folder in folders)
      {
        // Dateien in den Unterverzeichnissen suchen
        var files = folder.GetFiles(fileNamePattern);
        foreach (var file in files)
        {
          var age = GetFileAge(file).TotalDays;
          // Compares fractional days: with maxDaysAge 30, a file 30.2 days old is deleted and one
          // 29.9 days old is kept.
          if (age > maxDaysAge)
          {
            file.Delete();
            cnt++;
          }
        }
      }
      return cnt;
    }

    /// <summary>
    /// Prefers a timestamp in the name after the last hyphen, parsed exactly as yyyyMMddHHmm and
    /// treated as local time. If there is no hyphen, or the text after it does not parse (e.g.
    /// "report-final.txt"), the age comes from the file's creation time instead.
    /// </summary>
    private static TimeSpan GetFileAge(FileInfo file)
    {
      // Logfiles haben einen Suffix im Format -yyyyMMddHHmm
      var filename = string.IsNullOrEmpty(file.Extension) ? file.Name : file.Name.Replace(file.Extension, string.Empty);
      var idx = filename.LastIndexOf("-");
      if (idx > -1)
      {
        try
        {
          var fileDateStr = filename.Substring(idx + 1);
          var fileDate = DateTime.ParseExact(fileDateStr, "yyyyMMddHHmm", CultureInfo.InvariantCulture);
          return DateTime.Now - fileDate;
        }
        catch { }
      }
      return DateTime.Now - file.CreationTime;
    }

    public static string GetBasePath()
    {
      // primär wird .Location zum ermitteln des Pfades verwendet, wobei
      // as BaseDirectory im Falle des Tests das TestVerzeichnis ermittelt, 
      //so das der eigentliche Pfad nicht gefunden wird.
      string assemblyPath = System.Reflection.Assembly.GetEntryAssembly().Location;
      // Returns the folder path without a trailing separator.
      return Path.GetDirectoryName(assemblyPath);
    }

    /// <summary>
    /// Überprüft, ob eine Datei gelesen werden kann.
    /// </summary>
    /// <param name="filePath">Pfad oder Name der Datei</param>
    /// <param name="maxRetries">maximale Anzahl Prüfungsversuche</param>
    /// <param name="sleepPerRetryInMilliseconds">Wartezeit vor jedem Versuch</param>
    /// <returns>true: Datei kann gelesen werden, false: Datei kann nicht gelesen werden</returns>
    public static bool IsFileReadable(
        string filePath,
        int maxRetries,
        int sleepPerRetryInMilliseconds
    )
    {
      // Forwards to the overload below and drops its last exception.
      return IsFileReadable(
          filePath,
          maxRetries,
          sleepPerRetryInMilliseconds,
          out var lastException
      );
    }

    /// <summary>
    /// Überprüft, ob eine Datei gelesen werden kann.
    /// </summary>
    /// <param name="filePath">Pfad oder Name der Datei</param>
    /// <param name="maxRetries">maximale Anzahl Prüfungsversuche</param>
    /// <param name="sleepPerRetryInMilliseconds">Wartezeit vor jedem Versuch</param>
    /// <param name="lastException">Exception des letzten Verarbeitungsversuches</param>
    /// <returns>true: Datei kann gelesen werden, false: Datei kann nicht gelesen werden</returns>
    public static bool IsFileReadable(
        string filePath,
        int maxRetries,
        int sleepPerRetryInMilliseconds,
        out Exception lastException
    )
    {
      // Reset up front so that a success on the first try leaves null.
      lastException = null;

      // Clamps the attempt count to 1..100: 0 or a negative value still tries once, and 250 tries
      // 100 times.
      if (maxRetries <= 0)
      {
        maxRetries = 1;
      }

      if (maxRetries > 100)
      {
        maxRetries = 100;
      }

      var countDown = maxRetries;
      // Example: maxRetries 3 with 500 ms gives at most three opens and two sleeps, about one
      // second of waiting. No sleep follows the final failure.
      while (countDown > 0)
      {
        try
        {
          // The stream is opened only to test access and is closed at once; the first success
          // returns true.
          using (File.OpenRead(filePath))
          {
            lastException = null;
            return true;
          }
        }
        catch (Exception ex)
        {
          countDown--;
          // Keeps only the most recent failure, which the caller receives when false is returned.
          lastException = ex;
          if (sleepPerRetryInMilliseconds > 0)
          {
            if (countDown > 0)
            {
              // A full garbage collection is forced before each wait. A sleep value of 0 or less
              // skips both the collection and the wait.
              GC.Collect();
              System.Threading.Thread.Sleep(sleepPerRetryInMilliseconds);
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// gibt den DateinamenOhneExtension eines DateiInfo-Objektes zurück
    /// </summary>
    public static string NameWithoutExtension(this FileInfo file)
    {
      // For example, "report.txt" gives "report"; a name without an extension is returned
      // unchanged.
      return string.IsNullOrEmpty(file.Extension) ? file.Name : file.Name.Replace(file.Extension, string.Empty);
    }

    /// <summary>
    /// gibt den Verzeichnis und DatiennamenOhneExtension eines DateiInfo-Objektes zurück
    /// </summary>
    public static string FullNameWithoutExtension(this FileInfo file)
    {
      // Same rule as NameWithoutExtension, applied to the full path.
      return string.IsNullOrEmpty(file.Extension) ? file.FullName : file.FullName.Replace(file.Extension, string.Empty);
    }

    /// <summary>
    /// The path overloads wrap the source in a FileInfo, and all of them end in the FileInfo
    /// overload that has the out parameter.
    /// </summary>
    public static bool TryMove(
        string sourceFileName,
        string destFileName,
        int maxRetries,
        int sleepPerRetryInMilliseconds,
        bool deleteExistingFile = true
    )
    {
      return TryMove(
          new FileInfo(sourceFileName),
          destFileName,
          maxRetries,
          sleepPerRetryInMilliseconds,
          out var lastException,
          deleteExistingFile
      );
    }

    public static bool TryMove(
        string sourceFileName,
        string destFileName,
        int maxRetries,
        int sleepPerRetryInMilliseconds,
        out Exception lastException,
        bool deleteExistingFile = true
    )
    {
      return TryMove(
          new FileInfo(sourceFileName),
          destFileName,
          maxRetries,
          sleepPerRetryInMilliseconds,
          out lastException,
          deleteExistingFile
      );
    }

    public static bool TryMove(
        this FileInfo sourceFile,
        string destFileName,
        int maxRetries,
        int sleepPerRetryInMilliseconds,
        bool deleteExistingFile = true
    )
    {
      return TryMove(
          sourceFile,
          destFileName,
          maxRetries,
          sleepPerRetryInMilliseconds,
          out var lastException,
          deleteExistingFile
      );
    }

    /// <summary>
    /// The delete-then-move step runs inside the loop, so each attempt retries both. With
    /// deleteExistingFile false and an existing destination, every attempt fails and false is
    /// returned after the last one.
    /// </summary>
    public static bool TryMove(
        this FileInfo sourceFile,
        string destFileName,
        int maxRetries,
        int sleepPerRetryInMilliseconds,
        out Exception lastException,
        bool deleteExistingFile = true
    )
    {
      if (maxRetries <= 0)
      {
        maxRetries = 1;
      }

      if (maxRetries > 100)
      {
        maxRetries = 100;
      }

      // This runs before the loop and outside the try, so a missing or inaccessible source throws
      // instead of returning false. Setting Normal clears read-only and other attributes on the
      // source.
      File.SetAttributes(sourceFile.FullName, FileAttributes.Normal);
      lastException = null;

      var countDown = maxRetries;
      while (countDown > 0)
      {
        try
        {
          if ((deleteExistingFile == true) && File.Exists(destFileName))
          {
            File.Delete(destFileName);
          }

          sourceFile.MoveTo(destFileName);
          lastException = null;
          return true;
        }
        catch (Exception ex)
        {
          countDown--;
          lastException = ex;
          if (sleepPerRetryInMilliseconds > 0)
          {
            if (countDown > 0)
            {
              GC.Collect();
              System.Threading.Thread.Sleep(sleepPerRetryInMilliseconds);
            }
          }
        }
      }
      return false;
    }

    public static bool TryDelete(
        string sourceFileName,
        int maxRetries,
        int sleepPerRetryInMilliseconds
    )
    {
      return TryDelete(
          new FileInfo(sourceFileName),
          maxRetries,
          sleepPerRetryInMilliseconds,
          out var lastException
      );
    }

    public static bool TryDelete(
        string sourceFileName,
        int maxRetries,
        int sleepPerRetryInMilliseconds,
        out Exception lastException
    )
    {
      return TryDelete(
          new FileInfo(sourceFileName),
          maxRetries,
          sleepPerRetryInMilliseconds,
          out lastException
      );
    }

    public static bool TryDelete(
        this FileInfo sourceFile,
        int maxRetries,
        int sleepPerRetryInMilliseconds
    )
    {
      return TryDelete(
          sourceFile,
          maxRetries,
          sleepPerRetryInMilliseconds,
          out var lastException
      );
    }

    public static bool TryDelete(
        this FileInfo sourceFile,
        int maxRetries,
        int sleepPerRetryInMilliseconds,
        out Exception lastException
    )
    {
      lastException = null;

      // Datei nur löschen, wenn es die Datei auch gibt
      sourceFile.Refresh();
      // The Refresh above matters because FileInfo caches its state. A file that is already gone
      // counts as deleted and returns true without any attempt.
      if (!sourceFile.Exists)
      {
        return true;
      }

      // Clears read-only before deleting, since Delete refuses read-only files on Windows. Like
      // the move version, this sits outside the try, so its exceptions propagate to the caller.
      File.SetAttributes(sourceFile.FullName, FileAttributes.Normal);
      if (sourceFile.IsReadOnly)
      {
        sourceFile.IsReadOnly = false;
      }

      if (maxRetries <= 0)
      {
        maxRetries = 1;
      }

      if (maxRetries > 100)
      {
        maxRetries = 100;
      }

      var countDown = maxRetries;
      while (countDown > 0)
      {
        try
        {
          sourceFile.Delete();
          lastException = null;
          return true;
        }
        catch (Exception ex)
        {
          countDown--;
          lastException = ex;
          if (sleepPerRetryInMilliseconds > 0)
          {
            if (countDown > 0)
            {
              GC.Collect();
              System.Threading.Thread.Sleep(sleepPerRetryInMilliseconds);
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// TryCopy has no out parameter: failures are swallowed and only false is reported.
    /// </summary>
    public static bool TryCopy(
        string sourceFileName,
        string destFileName,
        int maxRetries,
        int sleepPerRetryInMilliseconds,
        bool deleteExistingFile = true
    )
    {
      return TryCopy(
          new FileInfo(sourceFileName),
          destFileName,
          maxRetries,
          sleepPerRetryInMilliseconds,
          deleteExistingFile
      );
    }

    public static bool TryCopy(
        this FileInfo sourceFile,
        string destFileName,
        int maxRetries,
        int sleepPerRetryInMilliseconds,
        bool deleteExistingFile = true
    )
    {
      if (maxRetries <= 0)
      {
        maxRetries = 1;
      }

      if (maxRetries > 100)
      {
        maxRetries = 100;
      }

      var countDown = maxRetries;
      while (countDown > 0)
      {
        try
        {
          // Missing destination folders are created on every attempt, before the optional delete.
          var destInfo = new FileInfo(destFileName);
          if (destInfo.Directory.Exists == false)
          {
            destInfo.Directory.Create();
          }

          if ((deleteExistingFile == true) && File.Exists(destFileName))
          {
            File.Delete(destFileName);
          }

          File.SetAttributes(sourceFile.FullName, FileAttributes.Normal);
          // CopyTo runs with overwrite true, so an existing destination is replaced even when
          // deleteExistingFile is false. Afterwards both source and destination carry Normal
          // attributes.
          sourceFile.CopyTo(destFileName, true);
          File.SetAttributes(destFileName, FileAttributes.Normal);
          return true;
        }
        catch (Exception)
        {
          countDown--;
          if (sleepPerRetryInMilliseconds > 0)
          {
            if (countDown > 0)
            {
              GC.Collect();
              System.Threading.Thread.Sleep(sleepPerRetryInMilliseconds);
            }
          }
        }
      }
      return false;
    }

    /// <summary>
    /// Writes the decoded Base64 bytes to directoryPath/filename.extension, creating the folder and
    /// replacing any existing file, and returns the full path.
    /// </summary>
    public static string CreateFileFromBase64(
        string directoryPath,
        string filename,
        string extension,
        string base64String
    )
    {
      // create the temp file
      try
      {
        // Ensure the directory exists
        if (!Directory.Exists(directoryPath))
          Directory.CreateDirectory(directoryPath);

        // Combine directory path, filename, and extension
        var filePath = Path.Combine(directoryPath, $"{filename}.{extension}");

        // Convert the Base64 string to a byte array
        var fileBytes = Convert.FromBase64String(base64String);

        // Write the byte array to the file
        File.WriteAllBytes(filePath, fileBytes);

        return filePath;
      }
      catch (Exception ex)
      {
        // Any failure, including invalid Base64, is rethrown as a plain Exception that carries
        // only the original message, without the inner exception or its stack trace.
        throw new Exception(
            $"Error in {nameof(CreateFileFromBase64)}: {extension} file could not be created: {ex.Message}"
        );
      }
    }

    /// <summary>
    /// Downloads url into directoryPath/filename.extension. FileMode.Create replaces an existing
    /// file, and .Result blocks the calling thread until the response stream is available.
    /// </summary>
    public static string CreateFileFromUrl(
        string directoryPath,
        string filename,
        string extension,
        string url
    )
    {
      try
      {
        // Ensure the directory exists
        if (!Directory.Exists(directoryPath))
          Directory.CreateDirectory(directoryPath);

        // Combine directory path, filename, and extension
        var filePath = Path.Combine(directoryPath, $"{filename}.{extension}");

        // Download the file from the URL
        using (var client = new HttpClient())
        using (var stream = client.GetStreamAsync(url).Result)
        using (var fs = new FileStream(filePath, FileMode.Create))
          stream.CopyTo(fs);

        return filePath;
      }
      catch (Exception ex)
      {
        // Failures raised through .Result arrive wrapped in an AggregateException, so the message
        // placed in this exception is that wrapper's message.
        throw new Exception(
            $"Error in {nameof(CreateFileFromUrl)}: {extension} file could not be created: {ex.Message}"
        );
      }
    }
  }
}
