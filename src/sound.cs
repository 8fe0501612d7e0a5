/*
 * Plays a WAV file from sound_resources under the application folder; any load or play failure is
 * written to the console and never reaches the caller.
 */
using System;
using System.Media;

namespace PDA_PushBall
{
    class Sound
    {
        public void playSimpleSound(String sWavFile)
        {
            String fullPath = new GameStructure().GetApplicationPath() + "\\sound_resources\\" + sWavFile;
            SoundPlayer sp = new SoundPlayer(fullPath);

            try
            {
                sp.SoundLocation = fullPath;
                sp.Load();
                sp.Play();
            }
            catch (Exception ex)
            {
                Console.WriteLine("Wav File Trouble: " + ex.Message + " -> " + ex.StackTrace);
            }
        }
    }
}
