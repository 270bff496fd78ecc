/*
 * Shows a longer break window with a random category (stress, relax, gym, fly, eyes, massage) and
 * message, a matching image, an optional UK or US voice clip, and a two-field countdown.
 * AwakeFromNib makes a two-level random pick, fills imageview1 and label3, starts audio through
 * its own static three-slot player array, and stores a one-second timer in
 * AppDelegate.tmrProcess3. Each tick of OnTimerStarted updates label1 from min and label2 from
 * sec until min drops below zero. The button or the timeout closes the window, disposes
 * tmrProcess3 and starts the half-second tmrProcess1 timer for call_timer.OnTimerStarted. Only the
 * button adds one to break_taken in break.xml.
 */
using System;
using Foundation;
using AppKit;
using AVFoundation;
using System.IO;
using System.Data;

namespace dornevex
{
    [Register("popup2")]
    public partial class popup2 : NSWindow
    {
        #region Constructors

        // Called when created from unmanaged code
        public popup2(IntPtr handle) : base(handle)
        {

        }

        /// <summary>
        /// Separate from popup1.player, so the two kinds of popup rotate through their own three
        /// slots.
        /// </summary>
        public static AVAudioPlayer[] player = new AVAudioPlayer[3];

        /// <summary>
        /// Starts at 0 and is advanced before use, and it is static; the button handler therefore
        /// stops whichever slot the latest popup2 used.
        /// </summary>
        static int playIndex
        {
            get;
            set;
        }
        Random rand = new Random();
        /// <summary>
        /// Set together with phrase, songs_name and image_name by the random pick; all four start
        /// empty.
        /// </summary>
        string type = "";
        string phrase = "";
        string image_name = "";
        string songs_name = "";
        /// <summary>
        /// sec counts down from 59. min starts one below call_timer.pause1, which is read when the
        /// window object is created, so pause1 = 3 makes the first tick show 02 and 59.
        /// </summary>
        int sec = 59;
        int min = call_timer.pause1 - 1;

        // Called when created directly from a XIB file
        [Export("initWithCoder:")]
        public popup2(NSCoder coder) : base(coder)
        {

        }

        #endregion

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            // Two-level pick. category (1 to 6) is drawn first, then a second draw picks one of
            // its two or three messages. Each inner upper bound is one past its case count, so
            // every case can be reached and all four fields are always set.
            int category = rand.Next(1, 7);
	switch (category)
                {
                    case 1:
                    #region STRESS
                    // Next(1, 3) yields 1 or 2, one value for each of the two cases.
                    int stress_choice = rand.Next(1, 3);

                    switch (stress_choice)
                    {
                        case 1:
                            type = "STRESS";
                            phrase = "You’ve been concentrating for too long at that keyboard, it is important for you now to take a break \r\nand relax, also remember to move those fingers and wrists around to improve circulation.";
                            songs_name = "stress1";
                            image_name = "stress.gif";
                            break;
                        case 2:
                            type = "STRESS";
                            phrase = "Stop now and try to reduce your stress levels – it is essential that you take a break right now and \r\nmove those hands around to improve the blood flow.";
                            songs_name = "stress2";
                            image_name = "stress.gif";
                            break;
                    }
                    #endregion
                    break;
                    case 2:
                    #region RELAX
                    // Next(1, 4) yields 1 to 3.
                    int relax_choice = rand.Next(1, 4);

                    switch (relax_choice)
                    {
                        case 1:
                            type = "RELAX";
                            phrase = "OK you need to take a longer break now in order to reduce tension and relax \r\nyour body.";
                            songs_name = "relax1";
                            image_name = "relax.gif";
                            break;
                        case 2:
                            type = "RELAX";
                            phrase = "Close your eyes and then just practice moving your eyes around in order to relax \r\nand reduce tension.";
                            songs_name = "relax2";
                            image_name = "relax.gif";
                            break;
                        case 3:
                            type = "RELAX";
                            phrase = "OK take a break now, close your eyes and take some slow deep breaths and relax \r\nfor about 3 minutes before returning to work.";
                            songs_name = "relax3";
                            image_name = "relax.gif";
                            break;
                    }
                    #endregion
                    break;
                    case 3:
                    #region GYM
                    int gym_choice = rand.Next(1, 3);

                    switch (gym_choice)
                    {
                        case 1:
                            type = "GYM";
                            phrase = "Take a break now and lock the fingers of both hands together.  Now with your palms \r\nfacing away from you stretch out your arms and hold for a few seconds. ";
                            songs_name = "gym1";
                            image_name = "gym.gif";
                            break;
                        case 2:
                            type = "GYM";
                            phrase = "Stand up now and move away from your computer in order to move around and stretch your \r\nlegs.";
                            songs_name = "gym2";
                            image_name = "gym.gif";
                            break;
                    }
                    #endregion
                    break;
                    case 4:
                    #region FLY
                    // Three messages; fly1 and fly3 both reuse massage1.gif.
                    int fly_choice = rand.Next(1, 4);

                    switch (fly_choice)
                    {
                        case 1:
                            type = "FLY";
                            phrase = "OK stand up now and stretch your legs and then reach your arms upwards towards the ceiling \r\nand stretch your hands and fingers and then relax.  Repeat this several times \r\nbefore returning to your work. ";
                            songs_name = "fly1";
                            image_name = "massage1.gif";
                            break;
                        case 2:
                            type = "FLY";
                            phrase = "Time to stop now. Place your hands on your shoulders and the move your elbows in a clockwise \r\ndirection round and round and then repeat in an anti-clockwise movement.  Do \r\nthis several times to help with muscle mobility. ";
                            songs_name = "fly2";
                            image_name = "fly2.gif";
                            break;
                        case 3:
                            type = "FLY";
                            phrase = "Come on, you’ve been sitting there too long, stand up and move away from the computer and \r\nstretch your arms right up towards the ceiling and then relax, repeat 6 more times.";
                            songs_name = "fly3";
                            image_name = "massage1.gif";
                            break;
                    }
                    #endregion
                    break;
                    case 5:
                    #region EYES
                    int eyes_choice = rand.Next(1, 3);

                    switch (eyes_choice)
                    {
                        case 1:
                            type = "EYES";
                            phrase = "Stop now, close your eyes for a few seconds and then dangle your arms by your side and gently \r\nmove your fingers around before returning to the keyboard. ";
                            songs_name = "eyes1";
                            image_name = "eyes.gif";
                            break;
                        case 2:
                            type = "EYES";
                            phrase = "OK put your arms down by your side and gently shake your hands in order to improve circulation, \r\nalso close your eyes and relax.  Remember it is important to do this on a regular \r\nbasis to prevent RSI. ";
                            songs_name = "eyes2";
                            image_name = "eyes.gif";
                            break;
                    }
                    #endregion
                    break;
                    case 6:
                    #region MASSAGE
                    // Yields 1 to 3, and each massage message has its own image.
                    int massage_choice = rand.Next(1, 4);
                    switch (massage_choice)
                    {
                        case 1:
                            type = "MASSAGE";
                            phrase = "Come on now take a break, close your eyes for a few moments and then move away from \r\nyour computer and stretch your legs and your arms for a few minutes.It is essential when working with \r\na computer to take frequent breaks.";
                            songs_name = "massage1";
                            image_name = "massage1.gif";
                            break;
                        case 2:
                            type = "MASSAGE";
                            phrase = "Take a break now.Close your eyes and then place your fingertips on your temples and \r\nslowly massage in small circular movements.This is effective in reducing stress levels. ";
                            songs_name = "massage2";
                            image_name = "massage2.gif";
                            break;
                        case 3:
                            type = "MASSAGE";
                            phrase = "OK take a break now and clasp your hands behind your head.  OK, now move your \r\nhead forward so that your chin drops down and then move your head first to the right \r\nfor a few seconds and then to the left.  This action will help reduce tension and \r\nprevent headaches. ";
                            songs_name = "massage3";
                            image_name = "massage3.gif";
                            break;
                    }
                    #endregion
                    break;
            }
            
            // Round-robin over the three slots (0 → 1 → 2 → 0). The clip an earlier popup left in
            // the chosen slot is stopped before the slot is reused.
            playIndex++;
            if (playIndex == 3)
                playIndex = 0;
            if (player[playIndex] != null)
                player[playIndex].Stop();

            try
            {
                // The image load sits inside the same try as the audio, so an exception from it
                // also skips playback.
                imageview1.Image = NSImage.ImageNamed(image_name);
                
                // An audio value of 1 uses sound_uk and 2 uses sound_usa; any other value leaves
                // the popup silent. The relative path resolves against the working directory.
                if (call_timer.audio == 1)
                {
                    NSUrl url1 = NSUrl.FromFilename(Path.Combine("sound_uk", songs_name + ".wav"));
                    player[playIndex] = AVAudioPlayer.FromUrl(url1);
                    player[playIndex].CurrentTime = player[playIndex].Duration * 2;
                    // NumberOfLoops = 1 repeats the clip once after the first pass.
                    player[playIndex].NumberOfLoops = 1;
                    player[playIndex].Volume = 1.0f;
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

            // label3 holds the message; label1 and label2 form the countdown.
            label3.StringValue = phrase;

            // One-second countdown timer kept in the shared slot so that the button and the
            // timeout path can dispose it.
            AppDelegate.tmrProcess3 = NSTimer.CreateRepeatingScheduledTimer(TimeSpan.FromSeconds(1), (c) =>
            {
                OnTimerStarted();
            });

            // Nong 버튼 눌렀을 시
            btn1.Activated += (sender, e) =>
            {
                // 창을 닫는다
                this.Close();

                // Because playIndex is static, a popup2 opened later would make this stop that
                // popup's player instead.
                AVAudioPlayer popup_player = player[playIndex];
                if ((call_timer.audio == 1 || call_timer.audio == 2) && popup_player != null)
                    popup_player.Stop();

                // Same counter update as popup1. break.xml needs a first table whose first row has
                // break_taken, the text value is parsed and incremented (4 becomes 5), and any
                // read or write exception escapes the handler.
                DataSet ds1 = new DataSet();
                ds1.ReadXml(Path.Combine("break.xml"));
                int break_taken = Convert.ToInt32(ds1.Tables[0].Rows[0]["break_taken"]) + 1;
                ds1.Tables[0].Rows[0]["break_taken"] = break_taken;
                ds1.WriteXml(Path.Combine("break.xml"));

                // Only tmrProcess3 is disposed here; this window does not touch tmrProcess2.
                AppDelegate.tmrProcess3.Invalidate();
                AppDelegate.tmrProcess3.Dispose();
                // hookcheck and popupcheck = 2 are written inside the callback after
                // call_timer.OnTimerStarted, so the first tick runs before they change. popup2
                // never sets long_pause.
                AppDelegate.tmrProcess1 = NSTimer.CreateRepeatingScheduledTimer(TimeSpan.FromSeconds(0.5), (c) =>
                {
                    // 키보드 후킹
                    call_timer.OnTimerStarted();
                    call_timer.hookcheck = true;
                    call_timer.popupcheck = 2;
                });
            };
        }
        private void popup2_VisibleChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Runs each second from tmrProcess3. It shows min in label1 and sec in label2 and then
        /// decrements sec; when sec reaches 0 it resets to 60 and min drops by one. Once min is
        /// below zero, the next tick closes the window.
        /// </summary>
        void OnTimerStarted()
        {
            // Timeout: the same timer hand-over as the button, without touching break.xml.
            if (min < 0)
            {
                this.Close();
                AppDelegate.tmrProcess3.Invalidate();
                AppDelegate.tmrProcess3.Dispose();
                AppDelegate.tmrProcess1 = NSTimer.CreateRepeatingScheduledTimer(TimeSpan.FromSeconds(0.5), (c) =>
                {
                    // 키보드 후킹
                    call_timer.OnTimerStarted();
                    call_timer.hookcheck = true;
                    call_timer.popupcheck = 2;

                });
                return;
            }
            // When min is below 1 and sec has one digit, label1 gets a 00 prefix. A one-digit sec
            // in any other case pads only label2 and leaves label1 as the previous tick set it;
            // all remaining cases give label1 a single leading 0. For example, min 2 and sec 7
            // shows 07 while label1 keeps 02.
            if (min < 1 && sec < 10)
            {
                label1.StringValue = "00" + min.ToString();
                label2.StringValue = "0" + sec.ToString();
            }
            else if (sec < 10)
            {
                label2.StringValue = "0" + sec.ToString();
            }
            else
            {
                label1.StringValue = "0" + min.ToString();
                label2.StringValue = sec.ToString();
            }
            sec--;
            // sec never shows 0: after 1 is displayed it becomes 0 here, is reset to 60, and min
            // drops by one.
            if (sec == 0)
            {
                sec = 60;
                min--;
            }
        }
    }
}
