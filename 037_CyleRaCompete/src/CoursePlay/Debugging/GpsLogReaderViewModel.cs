/*
 * Drives a screen that lists saved GPS debug logs and lets the user open or delete them. LoadView
 * fetches file paths off the UI thread. It turns them into LogItems whose Click and Delete actions
 * capture each path, then hands the list to the view manager on the UI thread. Opening a log loads
 * its text and passes it on. Deleting a log asks for confirmation and then reloads the list. Each
 * background job sets the busy state around its work and sends exceptions to HandleError.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Collections.Generic;

using CyleRa.Compete.Alerts.Models;
using CyleRa.Compete.Alerts.Util;
using CyleRa.Compete.Base.Models;
using CyleRa.Compete.Base.ViewManagers;
using CyleRa.Compete.Base.ViewModels;

namespace CyleRa.Compete.CoursePlay.Debugging {
  public class GpsLogReaderViewModel : BaseViewModel {
    #region Initializers

    public GpsLogReaderViewModel(IGpsLogReaderViewManager viewManager, ILogService logService) 
      : base(viewManager)
    {
      // The service is required, so a null one fails here at construction rather than on first
      // use.
      LogService = logService ?? throw new ArgumentNullException(nameof(logService));
    }

    #endregion

    #region Public Members

    public void LoadView() {
      Task.Run(async () => {
        IsBusy(true);
        try {
          var files = await LogService.GetLogs();
          var items = BuildLogItems(files);
          RunOnUiThread(() => ViewManager?.OnLogItems(items));
        }
        catch (Exception exc) {
          HandleError(exc);
        }
        IsBusy(false);
      });
    }

    #endregion

    #region Private Members

    private ILogService LogService { get; }
    private IGpsLogReaderViewManager ViewManager => BaseViewManager as IGpsLogReaderViewManager;

    protected IList<LogItem> BuildLogItems(IList<string> files) {
      // When there are no paths, one disabled, non-clickable placeholder row is returned, so the
      // list is never empty.
      if (files == null || files.Count == 0) {
        return new List<LogItem>() {
          new LogItem() {
            Enabled = false,
            Clickable = false,
            Name = "No saved GPS debug logs"
          }
        };
      }

      var items = new List<LogItem>();
      foreach (var filepath in files) {
        var filename = Path.GetFileName(filepath);
        // The lambdas capture this loop pass's filename and path, so each row acts on its own
        // file; only the file name is shown.
        var item = new LogItem() {
          Clickable = true,
          Click = () => OpenFile(filename, filepath),
          Delete = () => DeleteFile(filename, filepath),
          Decoration = ViewItem.DecorationStyle.Detail,
          Name = filename
        };
        items.Add(item);
      }
      return items;
    }

    protected void OpenFile(string filename, string filepath) {
      Task.Run(async () => {
        IsBusy(true);
        try {
          var contents = await LogService.LoadLog(filepath);
          // An empty or null file triggers no view callback, but the busy state is still cleared.
          if (!string.IsNullOrEmpty(contents)) {
            RunOnUiThread(() => ViewManager?.OnLogOpened(filename, contents));
          }
        }
        catch (Exception exc) {
          HandleError(exc);
        }
        IsBusy(false);
      });
    }

    protected void DeleteFile(string filename, string filepath) {
      var alert = new Alert.Builder()
        .SetTitle("Delete `" + filename + "`?")
        .SetMessage("This operation cannot be undone.")
        .AddAction("Delete", AlertActionStyle.Destructive, action => {
          Task.Run(async () => {
            IsBusy(true);
            try {

              await LogService.DeleteLog(filepath);

            } catch (Exception exc) {
              HandleError(exc);
            }
            IsBusy(false);
            // The list reloads even when deletion threw, so it shows what the service now returns.
            LoadView();
          });
        })
        .AddAction("Cancel", AlertActionStyle.Cancel, null)
        .Build();
      alert.PresentAlert();
    }
    #endregion
  }
}
