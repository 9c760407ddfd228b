/*
 * Displays one centred line of text over the board at double size and fades it out on a background
 * thread. PopText stops any running fade, stores and centres the message, sets alpha to 255 and
 * starts FadeText. FadeText lowers alpha by one every 20 ms, so a fade from full to invisible
 * takes about 5.1 seconds. Draw renders the current message and colour.
 */
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using TalroVia.MoteurJeu;

namespace TalroVia.AffichageJeu
{
    public class ClassZoneOverlayMessage : ClassZone
    {
        private const float scale = 2.0f;

        private int messageOffset = 0;

        public string message = "Default Message";

        public Color printColor = Color.Black;

        Thread threadFade;

        bool abort = false;

        public ClassZoneOverlayMessage()
        {
            this.height = 100;
            this.width = 600;
            this.position = new Vector2(100, 460);
            this.backcolor = Color.Transparent;
            // Alpha starts at 0, so the default message stays invisible until PopText is called.
            printColor.A = 0;
        }

        internal override void initialiser(ContentManager content)
        {

        }

        internal override void Draw(SpriteBatch spriteBatch)
        {
            spriteBatch.Begin();

            //position du message
            spriteBatch.DrawString(ClassDonneesGlobales.SpriteTxt, message, new Vector2(position.X + messageOffset, position.Y),
 printColor, 0, Vector2.Zero, scale, SpriteEffects.None, 0);

            spriteBatch.End();
        }

        private void FadeText()
        {
            while (printColor.A != 0 && !abort)
            {
                printColor.A -= 1;
                Thread.Sleep(20);
            }
        }

        public void PopText(string s)
        {
            // Raising abort ends the previous FadeText loop. Join waits at most 50 ms for it
            // before abort is cleared for the new fade.
            abort = true;

            if (threadFade != null)
            {
                threadFade.Join(50);
            }
         
            abort = false;

            message = s;

            //formatte la taille du message en fonction de la taille de la zone overlay
            int sizeOfMessage = (int)(ClassDonneesGlobales.SpriteTxt.MeasureString(s).X * scale);
            // Width is measured at scale 2. A 200 px string becomes 400, giving an offset of (600
            // - 400) / 2 = 100. Wider text starts at the left edge.
            if (sizeOfMessage <= width)
            {
                messageOffset = (width - sizeOfMessage) / 2;
            }
            else
            {
                messageOffset = 0;
            }

            printColor.A = 255;
            threadFade = new Thread(FadeText);
            threadFade.Start();

        }
    }
}
