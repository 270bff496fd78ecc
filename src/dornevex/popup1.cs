/*
 * Shows a small break pop-up with one of fifteen random hand exercises, can play the matching UK
 * or US voice clip, and counts the break down in whole seconds. AwakeFromNib picks the text and
 * clip, starts playback through a static three-slot player array, and puts a one-second timer in
 * AppDelegate.tmrProcess3 that drives OnTimerStarted. The break ends either by the button, which
 * also adds one to break_taken in break.xml, or by the countdown passing zero. Both paths dispose
 * tmrProcess3 and tmrProcess2, set call_timer flags, and start the half-second tmrProcess1 timer
 * that calls call_timer.OnTimerStarted. popupcheck records which path closed the window: 1 for the
 * button, 2 for the timeout.
 */
using System;
using Foundation;
using AppKit;
using System.IO;
using AVFoundation;
using System.Timers;
using System.Data;




namespace dornevex
{
    [Register("popup1")]
    public partial class popup1 : NSWindow
    {
        #region Constructors

        // Called when created from unmanaged code
        public popup1(IntPtr handle) : base(handle)
        {

        }
        /// <summary>
        /// Shared by every popup1 window. The slots are reused in turn, and the clip already in a
        /// slot is stopped before that slot is overwritten.
        /// </summary>
        public static AVAudioPlayer[] player = new AVAudioPlayer[3];

        /// <summary>
        /// Starts at 0 and is advanced before use, so the first popup plays from slot 1. Because it
        /// is static, it also decides which player the button handler stops later.
        /// </summary>
        static int playIndex
        {
            get;
            set;
        }
        /// <summary>
        /// Countdown seconds, copied from call_timer.pause when this window object is created
        /// rather than when the countdown starts. OnTimerStarted shows it and then decrements it
        /// each second.
        /// </summary>
        int seconds = call_timer.pause;
        /// <summary>
        /// phrase and songs_name start empty and are both filled by the random pick in AwakeFromNib.
        /// </summary>
        string phrase = "";
        string songs_name = "";
        Random rand = new Random();

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public popup1(NSCoder coder) : base(coder)
        {

        }

        #endregion

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // Next(1, 16) returns 1 to 15 inclusive, one value for each branch below, so phrase and
            // songs_name are always set. The \r\n sequences inside phrase split the label text into
            // lines.
            int exercise = rand.Next(1, 16);

            // 음성별 문구 다르게 처리
            if (exercise == 1)
            {
                phrase = "OK, gently shake both hands now and give \r\nthem a break!  ";
                songs_name = "sbr1";
            }
            else if (exercise == 2)
            {
                phrase = "Now take a break and rub the palms of your \r\nhands together for a few seconds.";
                songs_name = "sbr2";
            }
            else if (exercise == 3)
            {
                phrase = "Press the fingertips of both your hands \r\ntogether for a few seconds.  ";
                songs_name = "sbr3";
            }
            else if (exercise == 4)
            {
                phrase = "OK, you’re due for a break.Gently massage \r\neach hand whilst you take a break from \r\nthe keyboard.  ";
                songs_name = "sbr4";
            }
            else if (exercise == 5)
            {
                phrase = "Stop now. Clench you fists and then relax \r\nthem.Repeat a few times before \r\nreturning to the keyboard";
                songs_name = "sbr5";
            }
            else if (exercise == 6)
            {
                phrase = "Take a short break now and rub the palms of \r\nyour hands together for a \r\nfew seconds ";
                songs_name = "sbr6";
            }
            else if (exercise == 7)
            {
                phrase = "OK, take a break now and place your left \r\nforearm in your lap and gently squeeze \r\nit with your right hand. Now,\r\nrepeat with the other hand.  ";
                songs_name = "sbr7";
            }
            else if (exercise == 8)
            {
                phrase = "To improve circulation, gently shake both hands \r\nfrom the wrists. ";
                songs_name = "sbr8";
            }
            else if (exercise == 9)
            {
                phrase = "If your hands feel cold, rub your palms \r\ntogether to improve the circulation.";
                songs_name = "sbr9";
            }
            else if (exercise == 10)
            {
                phrase = "Take a break and massage the fingers of both \r\nhands. ";
                songs_name = "sbr10";
            }
            else if (exercise == 11)
            {
                phrase = "As frequent rest and massage breaks are \r\nessential to prevent Repetitive Strain \r\nInjury, do follow the instructions you \r\nwill hear from time to time. ";
                songs_name = "sbr11";
            }
            else if (exercise == 12)
            {
                phrase = "OK, take a short break now.Hold your \r\narms down by your sides and shake your hands \r\naround for a few moments before \r\nresuming your work.";
                songs_name = "sbr12";
            }
            else if (exercise == 13)
            {
                phrase = "Gently massage each finger now to improve \r\nblood flow.  ";
                songs_name = "sbr13";
            }
            else if (exercise == 14)
            {
                phrase = "I think it’s about time you stopped for a \r\nwhile and let your hands rest.Rub your palms \r\ntogether to improve the circulation. ";
                songs_name = "sbr14";
            }
            else if (exercise == 15)
            {
                phrase = "To relieve tension in your hands,stop now.\r\nPress the fingertips of both your hands \r\ntogether and then relax. Then press and \r\nrelax again.  ";
                songs_name = "sbr15";
            }

            // Round-robin over the three slots: 0 → 1 → 2 → 0.
            playIndex++;
            if (playIndex == 3)
                playIndex = 0;
            // Stops whatever clip an earlier popup left in this slot before a new player replaces
            // it.
            if (player[playIndex] != null)
                player[playIndex].Stop();

            // The empty catch swallows any failure while loading or playing, so the text and
            // countdown still appear without sound.
            try
            {
                // An audio value of 1 selects the sound_uk folder and 2 selects sound_usa; any
                // other value plays nothing. The path is relative, so it resolves against the
                // process working directory.
                if (call_timer.audio == 1)
                {
                    NSUrl url1 = NSUrl.FromFilename(Path.Combine("sound_uk", songs_name + ".wav"));
                    player[playIndex] = AVAudioPlayer.FromUrl(url1);
                    player[playIndex].CurrentTime = player[playIndex].Duration * 2;
                    // NumberOfLoops = 1 plays the clip once more after the first pass.
                    player[playIndex].NumberOfLoops = 1;
                    player[playIndex].Volume = 1.0f;
                    // PrepareToPlay preloads the audio buffers so that Play starts without delay.
                    player[playIndex].PrepareToPlay();
                    player[playIndex].Play();
                }
                // 영어 음성
                else if (call_timer.audio == 2)
                {
                    NSUrl url2 = NSUrl.FromFilename(Path.Combine("sound_usa", songs_name + ".wav"));
                    player[playIndex] = AVAudioPlayer.FromUrl(url2);
                    player[playIndex].CurrentTime = player[playIndex].Duration * 2;
                    player[playIndex].NumberOfLoops = 1;
                    player[playIndex].Volume = 1.0f;
                    player[playIndex].PrepareToPlay();
                    player[playIndex].Play();
                }
            }
            catch (Exception) { }

            label1.StringValue = phrase;

            // Kept in the shared AppDelegate slot so that both the button handler and the timeout
            // path can dispose it. The first tick comes one second after scheduling.
            AppDelegate.tmrProcess3 = NSTimer.CreateRepeatingScheduledTimer(TimeSpan.FromSeconds(1), (c) =>
            {
                // 팝업끄기/메시지출력
                OnTimerStarted();
            });

            // Nong 버튼 눌렀을 시
            btn1.Activated += (sender, e) =>
            {
                // long_pause is set to 1 on both the button path and the timeout path.
                call_timer.long_pause = 1;
                // 창을 닫는다
                this.Close();

                // playIndex is static, so if another popup1 has opened since this one, this reads
                // that popup's slot instead of this window's own player.
                AVAudioPlayer popup_player = player[playIndex];
                if ((call_timer.audio == 1 || call_timer.audio == 2) && popup_player != null)
                    popup_player.Stop();

                // break.xml must exist in the working directory, with a first table whose first
                // row has a break_taken column. ReadXml without a schema loads the value as text,
                // hence Convert.ToInt32; for example, a stored 4 becomes 5 and the whole file is
                // rewritten. Nothing here catches a missing or malformed file, so the exception
                // escapes the handler after the window has already closed.
                DataSet ds1 = new DataSet();
                ds1.ReadXml(Path.Combine("break.xml"));
                int break_taken = Convert.ToInt32(ds1.Tables[0].Rows[0]["break_taken"]) + 1;
                ds1.Tables[0].Rows[0]["break_taken"] = break_taken;
                ds1.WriteXml(Path.Combine("break.xml"));

                // Both countdown-side timer slots are disposed before the keyboard hook timer is
                // recreated in tmrProcess1.
                AppDelegate.tmrProcess3.Invalidate();
                AppDelegate.tmrProcess3.Dispose();
                AppDelegate.tmrProcess2.Invalidate();
                AppDelegate.tmrProcess2.Dispose();
                // popupcheck 1 marks a break ended with the button; the timeout path sets 2
                // instead.
                call_timer.popupcheck = 1;
                call_timer.hookcheck = true;
                // The flags above are already set before the first half-second tick calls
                // call_timer.OnTimerStarted.
                AppDelegate.tmrProcess1 = NSTimer.CreateRepeatingScheduledTimer(TimeSpan.FromSeconds(0.5), (c) =>
                {
                    // 키보드 후킹
                    call_timer.OnTimerStarted();

                });
            };
        }
        /// <summary>
        /// Called each second by tmrProcess3. Shows seconds as two digits, then decrements it, and
        /// the tick after it has gone below zero closes the window. With pause = 5 the label shows
        /// 05, 04, 03, 02, 01, 00 over six ticks, and the seventh tick closes it.
        /// </summary>
        void OnTimerStarted()
        {
            // Timeout path: it mirrors the button handler but sets popupcheck to 2 and leaves
            // break.xml unchanged.
            if (seconds < 0)
            {
                call_timer.long_pause = 1;

                call_timer.popupcheck = 2;
                AppDelegate.tmrProcess3.Invalidate();
                AppDelegate.tmrProcess3.Dispose();
                AppDelegate.tmrProcess2.Invalidate();
                AppDelegate.tmrProcess2.Dispose();
                call_timer.hookcheck = true;
                AppDelegate.tmrProcess1 = NSTimer.CreateRepeatingScheduledTimer(TimeSpan.FromSeconds(0.5), (c) =>
                {
                    call_timer.OnTimerStarted();

                });
                // Here the window closes after the timers are swapped, whereas the button handler
                // closes first.
                this.Close();

                return;
            }
            // Pads single digits, so 7 shows as 07; a value of 100 or more would show all three
            // digits.
            if (seconds < 10)
            {
                label2.StringValue = "0" + seconds.ToString();
            }
            else
            {
                label2.StringValue = seconds.ToString();
            }
            seconds--;
        }

        /// <summary>
        /// Repeats the random phrase pick and starts a fresh one-second countdown in tmrProcess3,
        /// calling base.AwakeFromNib on the way. It plays no audio and wires no button.
        /// </summary>
        private void popup1_VisibleChanged(object sender, EventArgs e)
        {
            base.AwakeFromNib();
            // Uses the same 1 to 15 draw and the same texts as AwakeFromNib; songs_name is set but
            // no clip is played from this method.
            int exercise = rand.Next(1, 16);
            if (exercise == 1)
            {
                phrase = "OK, gently shake both hands now and give \r\nthem a break!  ";
                songs_name = "sbr1";
            }
            else if (exercise == 2)
            {
                phrase = "Now take a break and rub the palms of your \r\nhands together for a few seconds.";
                songs_name = "sbr2";
            }
            else if (exercise == 3)
            {
                phrase = "Press the fingertips of both your hands \r\ntogether for a few seconds.  ";
                songs_name = "sbr3";
            }
            else if (exercise == 4)
            {
                phrase = "OK, you’re due for a break.Gently massage \r\neach hand whilst you take a break from \r\nthe keyboard.  ";
                songs_name = "sbr4";
            }
            else if (exercise == 5)
            {
                phrase = "Stop now. Clench you fists and then relax \r\nthem.Repeat a few times before \r\nreturning to the keyboard";
                songs_name = "sbr5";
            }
            else if (exercise == 6)
            {
                phrase = "Take a short break now and rub the palms of \r\nyour hands together for a \r\nfew seconds ";
                songs_name = "sbr6";
            }
            else if (exercise == 7)
            {
                phrase = "OK, take a break now and place your left \r\nforearm in your lap and gently squeeze \r\nit with your right hand. Now,\r\nrepeat with the other hand.  ";
                songs_name = "sbr7";
            }
            else if (exercise == 8)
            {
                phrase = "To improve circulation, gently shake both hands \r\nfrom the wrists. ";
                songs_name = "sbr8";
            }
            else if (exercise == 9)
            {
                phrase = "If your hands feel cold, rub your palms \r\ntogether to improve the circulation.";
                songs_name = "sbr9";
            }
            else if (exercise == 10)
            {
                phrase = "Take a break and massage the fingers of both \r\nhands. ";
                songs_name = "sbr10";
            }
            else if (exercise == 11)
            {
                phrase = "As frequent rest and massage breaks are \r\nessential to prevent Repetitive Strain \r\nInjury, do follow the instructions you \r\nwill hear from time to time. ";
                songs_name = "sbr11";
            }
            else if (exercise == 12)
            {
                phrase = "OK, take a short break now.Hold your \r\narms down by your sides and shake your hands \r\naround for a few moments before \r\nresuming your work.";
                songs_name = "sbr12";
            }
            else if (exercise == 13)
            {
                phrase = "Gently massage each finger now to improve \r\nblood flow.  ";
                songs_name = "sbr13";
            }
            else if (exercise == 14)
            {
                phrase = "I think it’s about time you stopped for a \r\nwhile and let your hands rest.Rub your palms \r\ntogether to improve the circulation. ";
                songs_name = "sbr14";
            }
            else if (exercise == 15)
            {
                phrase = "To relieve tension in your hands,stop now.\r\nPress the fingertips of both your hands \r\ntogether and then relax. Then press and \r\nrelax again.  ";
                songs_name = "sbr15";
            }

            label1.StringValue = phrase;

            // Overwrites the shared tmrProcess3 slot, so later Dispose calls from the countdown or
            // the button act on this timer.
            AppDelegate.tmrProcess3 = NSTimer.CreateRepeatingScheduledTimer(TimeSpan.FromSeconds(1), (c) =>
            {
                OnTimerStarted();
            });
        }
    }
}
