/*
 * Stores GPS debug logs as text files in a folder under the user's documents directory. The folder
 * is created on demand before listing or writing. The work is synchronous file I/O wrapped in
 * tasks, except LoadLog, which reads asynchronously.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;

namespace CyleRa.Compete.CoursePlay.Debugging {
  public class GpsLogService : ILogService {
    public static string LogFolderName => "GpsDebugLogs";
    public static string DocumentsPath => Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
    public static string LogFolderPath => Path.Combine(DocumentsPath, LogFolderName);

    public Task CreateLogFolderIfNeeded() {
      var pathname = GpsLogService.LogFolderPath;

      if (!Directory.Exists(pathname)) {
        Directory.CreateDirectory(pathname);
      }

      return Task.FromResult(true);
    }

    public async Task<List<string>> GetLogs() {
      await CreateLogFolderIfNeeded();

      var pathname = GpsLogService.LogFolderPath;

      var files = Directory.GetFiles(pathname);

      return files?.ToList();
    }

    public async Task WriteLog(string contents) {
      if (string.IsNullOrEmpty(contents)) {
        return;
      }

      await CreateLogFolderIfNeeded();

      // Files are named by local time to the second. Two writes within the same second therefore
      // target the same name, and the later one replaces the earlier file.
      var date = DateTime.Now;
      var dateText = date.ToString("yyyy-MM-dd HH:mm:ss");
      var filename = dateText + ".txt";

      var pathname = GpsLogService.LogFolderPath;
      var filepath = Path.Combine(pathname, filename);

      File.WriteAllText(filepath, contents);
    }

    public async Task<string> LoadLog(string filepath) {
      using (var reader = File.OpenText(filepath)) {
        var contents = await reader?.ReadToEndAsync();
        return contents;
      }
    }

    public Task DeleteLog(string filepath) {
      File.Delete(filepath);
      return Task.FromResult(true);
    }
  }
}
