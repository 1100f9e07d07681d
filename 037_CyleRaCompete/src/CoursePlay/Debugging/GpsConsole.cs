/*
 * Keeps one shared debug console whose collected Log text can be written out in the background
 * through an injected log service. A flag stops saves from overlapping, a failure shows up as an
 * alert, and the optional callback runs after success or failure.
 */
using System;
using System.Threading.Tasks;

using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Services.Debugging;

namespace CyleRa.Compete.CoursePlay.Debugging {
  public class GpsConsole : DebugConsole {
    public static GpsConsole Shared { get; private set; }

    static GpsConsole() {

      Shared = new GpsConsole();
    }

    #region Public Members

    public ILogService LogService { get; set; }

    public void SaveLog(Action completionHandler = null) {
      var log = Log;
      // When the log is empty or a save is already running, the method returns at once and the
      // completion handler is not called.
      if (string.IsNullOrEmpty(log) || savingLog) {
        return;
      }
      savingLog = true;
      Task.Run(async () => {
        try {
          await LogService?.WriteLog(log);
        }
        catch (Exception e) {
          var alert = new Alert.Builder()
            .SetTitle("GPS Log Save Error")
            .SetMessage(e.Message ?? string.Empty)
            .Build();
          alert.PresentAlert();
        }

        savingLog = false;
        completionHandler?.Invoke();
      });
    }

    #endregion

    #region Private Members

    private bool savingLog;

    #endregion
  }
}
