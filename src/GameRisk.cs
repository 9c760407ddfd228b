using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using TalroVia.MoteurJeu;
using TalroVia.DonneesPlateau;

namespace TalroVia
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class GameRisk : Microsoft.Xna.Framework.Game
    {
        GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        /// <summary>
        /// Seconds of total game time during which only the splash logo is drawn.
        /// </summary>
        private const int splashTime = 2;
        Texture2D splashSprite;

        public GameRisk()
        {
            graphics = new GraphicsDeviceManager(this);
            // Every zone is laid out for an 800 by 600 back buffer.
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";
        }

     

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {

            // Create a new SpriteBatch, which can be used to draw textures.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            //On charge notre splash sprite
            splashSprite = Content.Load<Texture2D>("Sprites/TalroVialogo");

            ClassDonneesGlobales.initialiser(Content);
        }

        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
        }

        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            // For Mobile devices, this logic will close the Game when
            // the Back button is pressed
            GamePadState gamepad = GamePad.GetState(PlayerIndex.One);
            // Exits when the first gamepad's Back button is pressed.
            if (gamepad.Buttons.Back == ButtonState.Pressed)
            {
                Exit();
            }

            // Mouse input is handled only while the window has focus, so clicks made in another
            // window do not act on the board.
            if (IsActive)
            {
                //On bind la souris
                MouseState mState = Mouse.GetState();
                // Receives the raw button state every frame, not only on change, so
                // ClassGestionSauvegardes and similar callers rely on gererBoutonGauche to detect
                // press edges itself.
                ClassGestionSouris.gererBoutonGauche(mState.LeftButton, mState.X, mState.Y);
            }

            base.Update(gameTime);

        }


        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Clear the backbuffer
            GraphicsDevice.Clear(Color.Black);

            // Dessin du "splash"
            if (gameTime.TotalGameTime.TotalSeconds < GameRisk.splashTime)
            {
                spriteBatch.Begin();

                // A 456 by 137 rectangle at (172, 231) centres the logo on an 800 by 600 back
                // buffer.
                spriteBatch.Draw(
                    splashSprite,
                    new Rectangle(172, 231, 456, 137),
                    Color.White
                );

                spriteBatch.End();
            }
            else
            {
                // With no game running, the logo stays in place of the board.
                if (ClassEtatPartie.partieEnCours)
                {
                    ClassDonneesGlobales.zoneJeu.Draw(spriteBatch);
                }
                else
                {
                    spriteBatch.Begin();
                    spriteBatch.Draw(
                         splashSprite,
                         new Rectangle(172, 231, 456, 137),
                         Color.White
                     );
                    spriteBatch.End();
                }
                // The order sets the stacking: later zones paint over earlier ones, so the popup
                // menu and the new-game zone sit above the board and the menus.
                ClassDonneesGlobales.zoneMenu.Draw(spriteBatch);
                ClassDonneesGlobales.zoneContextuelle.Draw(spriteBatch);
                ClassDonneesGlobales.zoneMiniMap.Draw(spriteBatch);
                ClassDonneesGlobales.zoneOverlayMessage.Draw(spriteBatch);
                ClassDonneesGlobales.zonePopupMenu.Draw(spriteBatch);
                ClassDonneesGlobales.zoneNouveauJeu.Draw(spriteBatch);

                // The mission panel is shown only during a game.
                if(ClassEtatPartie.partieEnCours)
                {
                    ClassDonneesGlobales.zoneMission.Draw(spriteBatch);
                }

                Microsoft.Xna.Framework.Input.MouseState mouse = Microsoft.Xna.Framework.Input.Mouse.GetState();
                int positionX = mouse.X;
                int positionY = mouse.Y;

                // A negative coordinate means the pointer is outside the window to the left or
                // above, so the custom cursor is skipped there.
                if (positionY >= 0 && positionX >= 0)
                {
                    spriteBatch.Begin();
                    // The cursor is drawn last so it stays above every zone.
                    spriteBatch.Draw(ClassDonneesGlobales.curseurStandard.Sprite, new Rectangle(positionX,positionY, 40, 60), Color.White);
                    spriteBatch.End();
                }
            }

            base.Draw(gameTime);
        }
    }
}
