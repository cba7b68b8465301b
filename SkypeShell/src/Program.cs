/*
 * Runs command-line switches, then opens one shared instance of a contacts window. Switches run in
 * order before the instance check, so a delay takes effect first, and a shutdown switch ends this
 * process without taking the instance. A second launch brings the running one to the front.
 * Otherwise a speech service using five sound files and a settings folder under the user's
 * documents go to the main form, and the instance is released after it closes.
 */
using System;
using System.Windows.Forms;
using Fenvitra.TextToSpeech.Interfaces;
using System.Threading;
using System.Security.Principal;
using Fenvitra.SingleInstance;

namespace SkypeShell
{
    static class Program { 

         
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            #region commandline

            for (int argscounter = 0; argscounter < args.Length; argscounter++)
            {
                // Each argument is split on spaces, so "/delay 5" must arrive as one quoted
                // argument, giving arg0[0] "/delay" and arg0[1] "5".
                string[] arg0 = args[argscounter].Split(new char[] { ' ' });
                switch (arg0[0])
                {
                    case "/delay":
                        // The seconds value must be present and an integer; for example, 5 sleeps
                        // 5000 ms.
                        int seconds = Convert.ToInt32(arg0[1]);
                        System.Threading.Thread.Sleep(seconds * 1000);
                        break;
                    case "/autoshutdown":                        
                        try
                        {
                            
                        }
                        catch
                        {}
                        
                        break;
                    case "/shutdown":
                        SingleInstance.ShutDownFirstInstance();
                        // Returning here skips SingleInstance.Start, so this process never holds
                        // the instance.
                        return;

                }
            }

            #endregion
            //only one instance
            if (!SingleInstance.Start())
            {
                //Send to front
                SingleInstance.ShowFirstInstance();
            }
            else
            {
                string strStartupPath = Application.StartupPath + @"\Resources\";
                string strSoundsFolder = strStartupPath + @"Sounds\";

                string myPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal) + @"\ICanSkype\";

                string avatarPath = myPath + @"SkypeAvatars\";
                string settingsPath = myPath + @"Settings\";

                ITTSService tts = new Fenvitra.TextToSpeech.TTSService(
                strSoundsFolder + "Beep1.wav",
                strSoundsFolder + "Beep2.wav",
                strSoundsFolder + "Beep3.wav",
                strSoundsFolder + "Beep4.wav",
                strSoundsFolder + "Beep5.wav");

                // Any exception from building or running the form ends in a message box, and
                // control still reaches SingleInstance.Stop.
                try
                {
                    Fenvitra.Skype.GUIs.frmEasySkypeContacts frmEasySkypeContacts = new Fenvitra.Skype.GUIs.frmEasySkypeContacts(tts, settingsPath);
                    Application.Run(frmEasySkypeContacts);
                }
                catch
                {
                    MessageBox.Show("Det har skett ett fel som gör att programmet inte fungerar längre. Var snäll och starta om programmet.",
                    "Någonting har gått fel");
                }
                // Releasing the instance lets a later launch start instead of only bringing this
                // one forward.
                SingleInstance.Stop();               
                
            }
        }
    }
}
