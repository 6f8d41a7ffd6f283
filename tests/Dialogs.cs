using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

// The dialogs share one UI thread and the packages share static state: run one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
  /// <summary>
  /// Answers the modal dialogs that a test opens: each step runs on the newest visible form, one
  /// step per timer tick, inside the dialog's message loop.
  /// </summary>
  static class Dialogs
  {
    public static void Answer(params Action<Form>[] steps)
    {
      int next = 0;
      Timer timer = new Timer { Interval = 100 };
      timer.Tick += (sender, e) =>
      {
        Form top = Application.OpenForms.Cast<Form>().LastOrDefault(form => form.Visible);
        if (top == null)
          return;
        if (++next == steps.Length)
          timer.Dispose();
        // Runs after the tick, so that a step that opens a dialog does not hold the timer.
        top.BeginInvoke(steps[next - 1], top);
      };
      timer.Start();
    }

    public static void Click(Form form, string buttonName)
    {
      ((Button)form.Controls.Find(buttonName, true).Single()).PerformClick();
    }
  }
}
