/*
 * Centralizes logging and user messages. LogInfo, LogError, LogWarning and LogException write to
 * Trace and also pass their text to Log. Log keeps only Critical and Error entries, and only when
 * a sender is given, in a per-sender buffer that GetErrors reads and ResetError clears. The
 * Display methods show message boxes only in interactive sessions. DisplayToast shows a timed
 * corner window and reports its own failures through DisplayError.
 */
using System;
using System.Diagnostics;
using System.Text;

namespace GalbeRex.Diagnostics
{
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using Input = System.Windows.Input;
    using Forms = System.Windows.Forms;

    [ComVisible(false)]
    public static class DebugUtil
    {
        /// <summary>
        /// Maps each sender to its accumulated error text; entries stay until ResetError removes
        /// them.
        /// </summary>
        private static Dictionary<object, StringBuilder> error = new Dictionary<object, StringBuilder>();

        private static void Log(TraceEventType level, object sender, string text)
        {
            if (sender != null && (level == TraceEventType.Critical || level == TraceEventType.Error))
            {
                // The first error starts the buffer and later ones are joined with §, e.g. A then
                // B gives A§B.
                if (!error.ContainsKey(sender))
                    error[sender] = new StringBuilder(text);
                else
                    error[sender].Append("§").Append(text);
            }
        }

        public static string GetErrors(object owner)
        {
            // Returns null, not an empty string, when the owner is null or has no stored errors.
            return ((owner != null) && DebugUtil.error.ContainsKey(owner) ? DebugUtil.error[owner].ToString() : null);
        }

        public static bool ResetError(object owner)
        {
            if (owner != null)
            {
                return DebugUtil.error.Remove(owner);
            }
            return false;
        }

        public static void DisplayMessage(string message) => Display(message, Forms.MessageBoxIcon.Asterisk);

        public static void DisplayWarning(string message) => Display(message, Forms.MessageBoxIcon.Exclamation);

        public static void DisplayError(string message) => Display("ERROR "+ message, Forms.MessageBoxIcon.Hand);

        private static void Display(string message, Forms.MessageBoxIcon icon)
        {
            // Without an interactive user session the message is silently dropped.
            if (Environment.UserInteractive)
                Forms.MessageBox.Show(message, "GalbeRex Crystal Report", Forms.MessageBoxButtons.OK, icon);
        }

        public static void DisplayToast(string caption, string message, int time)
        {
            try
            {
                if (!Environment.UserInteractive || !Input.Keyboard.IsKeyToggled(Input.Key.Capital) || !Input.Keyboard.IsKeyToggled(Input.Key.Scroll) || !Input.Keyboard.IsKeyToggled(Input.Key.NumLock))
                    return;         // Bloq Mayús, Bloq Despl y Bloq Num deben estar activos para mostrar errores.

                // The 500x200 window sits at the bottom-right of the working area: with Right 1920
                // and Bottom 1040, its top-left is (1420, 840).
                var workingArea = Forms.Screen.PrimaryScreen.WorkingArea;
                var size = new System.Drawing.Size(500, 200);
                var label = new Forms.Label
                {
                    Text = message,
                    Dock = Forms.DockStyle.Fill,
                    Padding = new Forms.Padding(8),
                    Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 10, System.Drawing.FontStyle.Bold),
                    ForeColor = System.Drawing.Color.DarkBlue
                };
                var toast = new Forms.Form
                {
                    ShowIcon = false,
                    ShowInTaskbar = false,
                    Size = size,
                    StartPosition = Forms.FormStartPosition.Manual,
                    Location = new System.Drawing.Point(workingArea.Right - size.Width, workingArea.Bottom - size.Height),
                    Text = caption,
                    TopLevel = true,
                    TopMost = true,
                };

                // Clicking the text copies it to the clipboard.
                label.Click += delegate (object sender, EventArgs e) { Forms.Clipboard.SetDataObject(((Forms.Label)sender).Text); };
                toast.Controls.Add(label);
                toast.Show();

                Forms.Timer timer = new Forms.Timer();
                // time is in seconds; a value below 1 gives an Interval under 1 ms, which
                // Forms.Timer rejects, landing in the catch.
                timer.Interval = time * 1000;
                // The first tick disposes the timer and closes the toast, so it fires only once.
                timer.Tick += delegate (object a, EventArgs e) { timer.Dispose(); toast.Close(); };
                timer.Start();
            }
            catch (Exception ex)
            {
                DebugUtil.DisplayError(ex.Message);
            }
        }
        
        [DebuggerStepThrough]
        public static void LogCall(string methodName, string parameterList, string methodCaller)
        {
            // Produces lines such as [CALL] Caller.M() -> Target(x=1, y=2).
            Trace.WriteLine("[CALL] " + methodCaller + " -> " + methodName + "(" + parameterList + ")");
        }

        public static void LogException(Exception ex, object sender = null)
        {
            // Frame 0 of the exception's own trace is the throw site; it is null when the
            // exception has no frames, giving ????.
            System.Reflection.MethodBase site = new StackTrace(ex, true).GetFrame(0)?.GetMethod();
            // A method without a declaring type is shown as ::.Name.
            string site_name = site != null ? ((site.DeclaringType != null ? site.DeclaringType.Name : null) ?? "::") + "." + site.Name : "????";

            Log(TraceEventType.Critical, sender, "Exception on " + site_name + ":\r\n" + ex.Message);
            // The header is padded with = to 80 characters, then the message and an 80-character =
            // rule follow.
            Trace.WriteLine(("== EXCEPTION : " + site_name + " ").PadRight(80, '=')
                        + "\r\n" + ex.Message + "\r\n" + "".PadRight(80, '='));
        }

        public static void LogInfo(string label, string message, object sender = null)
        {
            // Information entries pass through Log but are never stored, so they never appear in
            // GetErrors.
            Log(TraceEventType.Information, sender, label + ": " + message);
            Trace.WriteLine("[ " + label + " ]: " + message);
        }

        public static void LogError(string message, object sender = null)
        {
            Log(TraceEventType.Error, sender, message);
            Trace.TraceError(message);
        }

        public static void LogWarning(string message, object sender = null)
        {
            Log(TraceEventType.Warning, sender, message);
            Trace.TraceWarning(message);
        }
    }
}
