/*
 * Sets up, once per test run, a temporary folder used as XDG_CONFIG_HOME, fake xdg-open and
 * espeak-ng shell scripts placed first on PATH that log what they receive, and an HttpListener
 * serving the feeds that tests register. Each test's constructor deletes the setting file and both
 * logs and clears the feeds and request list, and Dispose closes every open form. All of this is
 * static and shared, which is why the assembly turns test parallelization off. The remaining
 * helpers reach private handlers and fields by reflection and answer modal dialogs from a UI
 * timer.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace TelopNewsReader.Tests
{
    /// <summary>
    /// テストの環境：一時的な設定フォルダ、RSS を配る HTTP サーバー（App.config の接続確認先）、
    /// ブラウザ（xdg-open）と espeak-ng の代わりに受け取ったものを記録するスクリプト
    /// </summary>
    public abstract class TestEnv : IDisposable
    {
        /// <summary>
        /// HttpListener prefixes must end with "/", and Serve trims that slash before adding a path
        /// that starts with one.
        /// </summary>
        public const string Root = "http://127.0.0.1:47811/";

        /// <summary>
        /// パス → 配る XML
        /// </summary>
        protected static readonly Dictionary<string, string> Feeds = new Dictionary<string, string>();

        /// <summary>
        /// 受けたリクエストのパス
        /// </summary>
        protected static readonly List<string> Requests = new List<string>();

        /// <summary>
        /// A new GUID per run keeps the logs and setting file of separate runs apart.
        /// </summary>
        private static readonly string dir = Path.Combine(Path.GetTempPath(), "telop-tests-" + Guid.NewGuid().ToString("N"));
        private static HttpListener listener;

        static TestEnv()
        {
            Directory.CreateDirectory(dir);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", dir);
            // The fake browser appends its first argument to opened.log beside itself, one URL per
            // line.
            File.WriteAllText(Path.Combine(dir, "xdg-open"), "#!/bin/sh\necho \"$1\" >> \"$(dirname \"$0\")/opened.log\"\n");
            // For --voices it prints a header and two voices, ja and en-us, in the columns the
            // speech stub reads (language second, name fourth). Otherwise it logs its arguments, "
            // :: " and standard input, for example "-b 1 -s 175 -a 100 -v ja :: text" at Rate 0
            // and Volume 100.
            File.WriteAllText(Path.Combine(dir, "espeak-ng"), "#!/bin/sh\nif [ \"$1\" = --voices ]; then\n"
                + "printf 'Pty Language Age/Gender VoiceName File\\n 5 ja --/M Japanese jpx/ja\\n 2 en-us --/M English_(America) gmw/en-US\\n'; exit\nfi\n"
                + "echo \"$* :: $(cat)\" >> \"$(dirname \"$0\")/spoken.log\"\n");
            // Waiting for chmod makes sure both scripts can run before any test starts them.
            Process.Start("chmod", "+x " + dir + "/xdg-open " + dir + "/espeak-ng").WaitForExit();
            // Prepending the folder makes a process started by the name espeak-ng or xdg-open find
            // these scripts first.
            Environment.SetEnvironmentVariable("PATH", dir + ":" + Environment.GetEnvironmentVariable("PATH"));
            StartServer();
        }

        protected TestEnv()
        {
            // File.Delete does nothing for a missing file, so the first test runs cleanly too.
            File.Delete(Tool.SETTING_FILE_PATH);
            File.Delete(Path.Combine(dir, "opened.log"));
            File.Delete(Path.Combine(dir, "spoken.log"));
            // Feeds is the lock for Requests as well, because the server thread writes both.
            lock (Feeds)
            {
                Feeds.Clear();
                Requests.Clear();
            }
        }

        public void Dispose()
        {
            // The forms are copied first because closing them changes Application.OpenForms.
            foreach (var f in Application.OpenForms.Cast<Form>().ToArray())
            {
                f.Close();
                f.Dispose();
            }
        }

        #region "HTTP サーバー"
        protected static void StartServer()
        {
            // A new listener is made on each call, because a closed HttpListener cannot be started
            // again.
            listener = new HttpListener();
            listener.Prefixes.Add(Root);
            listener.Start();
            // The thread keeps its own listener, so after StopServer its GetContext throws and the
            // thread ends, even if StartServer has made a new one.
            var l = listener;
            new Thread(() =>
            {
                while (true)
                {
                    HttpListenerContext c;
                    try
                    {
                        c = l.GetContext();
                    }
                    catch
                    {
                        return;
                    }
                    string body;
                    var path = c.Request.Url.AbsolutePath;
                    lock (Feeds)
                    {
                        Requests.Add(path);
                        Feeds.TryGetValue(path, out body);
                    }
                    // A registered path or "/" gets 200 and anything else 404, so "/missing.xml"
                    // gets 404 with an empty body.
                    c.Response.StatusCode = body != null || path == "/" ? 200 : 404;
                    var bytes = Encoding.UTF8.GetBytes(body ?? "");
                    // HEAD requests get only the status, with no body.
                    if (c.Request.HttpMethod != "HEAD")
                    {
                        c.Response.OutputStream.Write(bytes, 0, bytes.Length);
                    }
                    c.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        protected static void StopServer()
        {
            listener.Close();
        }

        /// <summary>
        /// RSS 2.0 を配る（項目は {タイトル, リンク, 説明（省略可）}）
        /// </summary>
        protected static string Serve(string path, params string[][] items)
        {
            // Item text is inserted as given, without escaping, so callers pass entities such as
            // "M&amp;A" or CDATA themselves.
            var xml = "<?xml version=\"1.0\" encoding=\"utf-8\"?><rss version=\"2.0\"><channel><title>ch</title><link>" + Root + "</link><description>ch</description>"
                + string.Concat(items.Select(i => "<item><title>" + i[0] + "</title><link>" + i[1] + "</link>"
                    + (i.Length > 2 ? "<description>" + i[2] + "</description>" : "") + "</item>"))
                + "</channel></rss>";
            lock (Feeds)
            {
                Feeds[path] = xml;
            }
            return Root.TrimEnd('/') + path;
        }

        protected static int RequestCount(string path)
        {
            lock (Feeds)
            {
                // Counts the requests for this path since the test started, because the
                // constructor clears the list.
                return Requests.Count(x => x == path);
            }
        }
        #endregion

        #region "設定と記録"
        protected static RssSiteSetting Site(int index, string name, string url, bool showTarget = true, bool englishSite = false)
        {
            // By default a site is shown and not English.
            return new RssSiteSetting() { Index = index, SiteName = name, Url = url, ShowTarget = showTarget, EnglishSite = englishSite };
        }

        protected static Setting WriteSites(params RssSiteSetting[] sites)
        {
            var setting = new Setting();
            setting.RssSiteSetting.AddRange(sites);
            return Tool.WriteSetting(setting);
        }

        protected static string[] Opened()
        {
            return ReadLog("opened.log");
        }

        protected static string[] Spoken()
        {
            return ReadLog("spoken.log");
        }

        private static string[] ReadLog(string name)
        {
            var path = Path.Combine(dir, name);
            // A missing log means nothing has been opened or spoken yet, which gives an empty
            // array.
            return File.Exists(path) ? File.ReadAllLines(path) : new string[0];
        }

        /// <summary>
        /// 条件が成り立つまで待つ（最大10秒）
        /// </summary>
        protected static bool WaitFor(Func<bool> condition)
        {
            // Polls every 50 ms and calls DoEvents so the UI thread's timers and messages keep
            // running while the test waits.
            var end = DateTime.Now.AddSeconds(10);
            while (!condition())
            {
                if (DateTime.Now > end)
                {
                    return false;
                }
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }
        #endregion

        #region "画面の操作"
        protected static object Call(object target, string method, params object[] args)
        {
            // Reaches private handlers by name. A name that is not found gives null here, so
            // Invoke fails with a NullReferenceException.
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(target, args);
        }

        protected static void Click(object form, string handler)
        {
            // The handlers take a sender and EventArgs, and null is passed as the sender.
            Call(form, handler, null, EventArgs.Empty);
        }

        protected static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(target);
        }

        protected static FormMain ShowMain()
        {
            var form = new FormMain();
            form.Show();
            return form;
        }

        /// <summary>
        /// action の間に開いたモーダル画面（MessageBox を含む）を、開いた順に answers で操作する。
        /// answers が尽きた後の画面は閉じる。MessageBox の文章を返す。
        /// </summary>
        protected static List<string> Answer(Action action, params Action<Form>[] answers)
        {
            // Forms open before the action are marked as known, so only dialogs opened during it
            // are answered.
            var messages = new List<string>();
            var known = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var queue = new Queue<Action<Form>>(answers);
            var busy = false;
            using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
            {
                // The timer runs on the UI thread and also fires inside modal message loops, which
                // lets it handle a dialog while ShowDialog or MessageBox.Show is still blocking
                // action.
                timer.Tick += (s, e) =>
                {
                    // While an answer runs, busy makes this timer skip, so a modal form opened by
                    // that answer is left to the nested Answer's own timer. LastOrDefault takes
                    // the newest modal form.
                    var form = busy ? null : Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Visible && x.Modal && !known.Contains(x));
                    if (form == null)
                    {
                        return;
                    }
                    busy = true;
                    known.Add(form);
                    // A form with a non-public msgbox_text field counts as a message box, and its
                    // text is recorded.
                    var text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    if (text != null)
                    {
                        messages.Add((string)text.GetValue(form));
                    }
                    (queue.Count > 0 ? queue.Dequeue() : f => f.Close())(form);
                    busy = false;
                };
                timer.Start();
                action();
            }
            return messages;
        }

        /// <summary>
        /// 画面の中の、文字が text のボタンを押す
        /// </summary>
        protected static void Press(Control parent, string text)
        {
            // Searches every nested control; First throws if no button has this text.
            Controls(parent).OfType<Button>().First(x => x.Text == text).PerformClick();
        }

        private static IEnumerable<Control> Controls(Control parent)
        {
            // Lists depth first: each control, then all of its descendants.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Controls(c)));
        }
        #endregion
    }
}
