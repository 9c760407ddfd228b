using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
namespace TalroVia.MoteurJeu
{
    /// <summary>
    /// classe singleton utilisé pour pouvoir ajuster facilement le volume des sons dans le jeu
    /// </summary>
    public static class ClassSon
    {        
        static SoundEffect Click;
        static Song BackMusic;
        /// <summary>
        /// Music volume is stored directly in the media player, so it applies to whatever song is
        /// playing.
        /// </summary>
        public static float BackMusicVolume
        {
            get
            {
                return MediaPlayer.Volume;
            }
            set
            {
                MediaPlayer.Volume = value;
            }
        }
        public static float SoundsVolume;//volume pour les effect sound

        public static void initialiser(ContentManager content)
        {
            // Both volumes come from saved user settings before the music starts.
            SoundsVolume = Settings.Default.SoundsVolume;
            BackMusicVolume = Settings.Default.BackMusicVolume;
            Click = content.Load<SoundEffect>("Sons/Click");
            BackMusic = content.Load<Song>("Sons/X-Ray Dog - 45 - Origins Of War Speed (Drums)");
            MediaPlayer.IsRepeating = true;//la musique repetera
            playBackMusic();
        }

        public static void playclick()
        {
            Click.Play(SoundsVolume, 0, 0);
        }

        /// <summary>
        /// Resumes from the pause point if paused instead of restarting the song; repeat is set
        /// again because playing may reset it.
        /// </summary>
        public static void playBackMusic()
        {
            if (MediaPlayer.State == MediaState.Paused)//si la musique est en pause on la remet
                MediaPlayer.Resume();
            else
                MediaPlayer.Play(BackMusic);
            MediaPlayer.IsRepeating = true;
        }

        public static void stopBackMusic()
        {
            MediaPlayer.Pause();
        }
    }
}
