// Windows の System.Speech の代替（スタンドイン）。Mono には System.Speech が無いため、
// FormMain が呼ぶメンバだけを持ち、読み上げは espeak-ng（Debian パッケージ）に渡す。
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace System.Speech.Synthesis
{
    /// <summary>
    /// 音声読み上げ（espeak-ng に渡す）
    /// </summary>
    public class SpeechSynthesizer : IDisposable
    {
        #region "メンバ変数"
        private const int SIGCONT = 18;
        private const int SIGSTOP = 19;

        private readonly object sync = new object();

        /// <summary>
        /// 読み上げ待ち（espeak-ng の引数と文章）
        /// </summary>
        private readonly Queue<KeyValuePair<string, string>> queue = new Queue<KeyValuePair<string, string>>();

        /// <summary>
        /// 読み上げ中の espeak-ng
        /// </summary>
        private Process speaking;

        private bool paused;
        private bool disposed;
        private List<InstalledVoice> voices;
        private string voiceName;
        #endregion

        #region "プロパティ"
        /// <summary>
        /// 音量（0～100）
        /// </summary>
        public int Volume { get; set; } = 100;

        /// <summary>
        /// 速さ（-10～10）
        /// </summary>
        public int Rate { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタ（読み上げ待ちを順に話すスレッドを開始する）
        /// </summary>
        public SpeechSynthesizer()
        {
            new Thread(Run) { IsBackground = true }.Start();
        }

        /// <summary>
        /// espeak-ng は既定の音声出力に再生するので何もしない
        /// </summary>
        public void SetOutputToDefaultAudioDevice()
        {
        }

        /// <summary>
        /// espeak-ng --voices の音声（UI カルチャの言語の音声が先頭）
        /// </summary>
        public ReadOnlyCollection<InstalledVoice> GetInstalledVoices()
        {
            // Unlike System.Speech, which lists the voices installed in Windows, this stub runs
            // espeak-ng --voices once and keeps the result; where espeak-ng cannot be started, the
            // list stays empty.
            if (voices == null)
            {
                var list = new List<InstalledVoice>();
                try
                {
                    var psi = new ProcessStartInfo("espeak-ng", "--voices") { UseShellExecute = false, RedirectStandardOutput = true };
                    using (var p = Process.Start(psi))
                    {
                        // 1行目は見出し。列：優先度、言語、年齢/性別、音声名、ファイル
                        foreach (var line in p.StandardOutput.ReadToEnd().Split('\n').Skip(1))
                        {
                            var cols = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                            try
                            {
                                if (cols.Length >= 4)
                                {
                                    list.Add(new InstalledVoice(new VoiceInfo(cols[3], cols[1], CultureInfo.GetCultureInfo(cols[1]))));
                                }
                            }
                            catch (ArgumentException)
                            {
                                // .NET が知らない言語の音声は除く
                            }
                        }
                    }
                }
                catch (Win32Exception)
                {
                    // espeak-ng が無い
                }
                var ui = CultureInfo.CurrentUICulture;
                voices = list.OrderBy(v => v.VoiceInfo.Culture.Name == ui.Name ? 0
                    : v.VoiceInfo.Culture.TwoLetterISOLanguageName == ui.TwoLetterISOLanguageName ? 1 : 2).ToList();
            }
            return voices.AsReadOnly();
        }

        /// <summary>
        /// 音声を選ぶ
        /// </summary>
        public void SelectVoice(string name)
        {
            // System.Speech throws an ArgumentException when no enabled installed voice has this
            // name; the stub stores any name, and SpeakAsync then leaves out -v when the name
            // matches no voice.
            voiceName = name;
        }

        /// <summary>
        /// 読み上げ待ちに加えて、すぐに戻る
        /// </summary>
        public void SpeakAsync(string textToSpeak)
        {
            // System.Speech's Rate and Volume setters throw ArgumentOutOfRangeException outside
            // -10 to 10 and 0 to 100, but the stub takes any value and passes it on in -s and -a;
            // SpeakAsync also returns nothing, where System.Speech gives back a Prompt.
            var voice = GetInstalledVoices().FirstOrDefault(v => v.VoiceInfo.Name == voiceName);
            // Rate 0 が espeak-ng の標準 175 語/分、±10 で 3 倍/3 分の 1。Volume 100 が espeak-ng の標準の振幅 100
            var args = string.Format(CultureInfo.InvariantCulture, "-b 1 -s {0} -a {1}{2}",
                (int)(175 * Math.Pow(3, Rate / 10.0)), Volume, voice == null ? "" : " -v " + voice.VoiceInfo.Language);
            lock (sync)
            {
                queue.Enqueue(new KeyValuePair<string, string>(args, textToSpeak));
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>
        /// 読み上げ待ちを捨て、読み上げ中の文章を終える
        /// </summary>
        public void SpeakAsyncCancelAll()
        {
            lock (sync)
            {
                queue.Clear();
                if (speaking != null)
                {
                    try
                    {
                        speaking.Kill();
                    }
                    catch (Exception)
                    {
                        // 終了済み
                    }
                }
            }
        }

        /// <summary>
        /// 一時停止
        /// </summary>
        public void Pause()
        {
            lock (sync)
            {
                paused = true;
                if (speaking != null)
                {
                    kill(speaking.Id, SIGSTOP);
                }
            }
        }

        /// <summary>
        /// 再開
        /// </summary>
        public void Resume()
        {
            lock (sync)
            {
                paused = false;
                if (speaking != null)
                {
                    kill(speaking.Id, SIGCONT);
                }
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>
        /// 全て取り消して終える
        /// </summary>
        public void Dispose()
        {
            SpeakAsyncCancelAll();
            lock (sync)
            {
                disposed = true;
                Monitor.PulseAll(sync);
            }
        }

        /// <summary>
        /// 読み上げ待ちを1つずつ espeak-ng で話す
        /// </summary>
        private void Run()
        {
            while (true)
            {
                Process p;
                lock (sync)
                {
                    while (!disposed && (paused || queue.Count == 0))
                    {
                        Monitor.Wait(sync);
                    }
                    if (disposed)
                    {
                        return;
                    }
                    var next = queue.Dequeue();
                    try
                    {
                        p = Process.Start(new ProcessStartInfo("espeak-ng", next.Key) { UseShellExecute = false, RedirectStandardInput = true });
                        var bytes = Encoding.UTF8.GetBytes(next.Value);
                        p.StandardInput.BaseStream.Write(bytes, 0, bytes.Length);
                        p.StandardInput.Close();
                    }
                    catch (Exception)
                    {
                        // 再生できない場合も続ける
                        continue;
                    }
                    speaking = p;
                }
                p.WaitForExit();
                lock (sync)
                {
                    speaking = null;
                    p.Dispose();
                }
            }
        }

        [DllImport("libc")]
        private static extern int kill(int pid, int sig);
    }

    /// <summary>
    /// インストールされている音声
    /// </summary>
    public class InstalledVoice
    {
        internal InstalledVoice(VoiceInfo voiceInfo)
        {
            VoiceInfo = voiceInfo;
        }

        public VoiceInfo VoiceInfo { get; }
    }

    /// <summary>
    /// 音声の情報
    /// </summary>
    public class VoiceInfo
    {
        internal VoiceInfo(string name, string language, CultureInfo culture)
        {
            Name = name;
            Language = language;
            Culture = culture;
        }

        public string Name { get; }

        public CultureInfo Culture { get; }

        /// <summary>
        /// espeak-ng -v に渡す言語
        /// </summary>
        internal string Language { get; }
    }
}
