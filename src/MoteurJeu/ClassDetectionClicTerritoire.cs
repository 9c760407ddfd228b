/*
 * Maps board positions to territories by reading a hidden key texture in which each territory is
 * painted with its own pixel value, and builds display textures from that same key. initialiser
 * loads the display map and the key map, and must run before any other method, since both textures
 * start null. TerritoireEnXY and mapRecoloree read one key pixel at a time and turn it into a
 * territory name through countryOfInt. They then look that name up on
 * ClassDonneesGlobales.plateauCourant. mapRecoloree writes owner colours into the shared display
 * texture, while calquePays builds a new mask texture for one territory.
 */
namespace TalroVia.MoteurJeu
{
    using System;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using TalroVia.DonneesPlateau;

    static public class ClassDetectionClicTerritoire
    {
        /// <summary>
        /// Each constant is the exact pixel value that one territory has in the key texture.
        /// countryOfInt matches them by equality, so a pixel that differs by a single bit falls to
        /// the default case. The values must stay distinct, because two equal values would be
        /// duplicate case labels and countryOfInt would not compile.
        /// </summary>
        private const uint color_ocean = 0x00000000;
        private const uint c_eur_occ = 0xFF0080FF;
        private const uint c_eur_est = 0xFF004080;
        private const uint c_scandinavie = 0xFF0060FF;
        private const uint c_eur_nord = 0xFF0000FF;
        private const uint c_grande_bretagne = 0xFF002080;
        private const uint c_islande = 0xFF0020FF;
        private const uint c_ukraine = 0xFF000080;
        private const uint c_oural = 0xFF004000;
        private const uint c_siberie = 0xFF008000;
        private const uint c_yakoutie = 0xFF006080;
        private const uint c_coree = 0xFF008040;
        private const uint c_mongolie = 0xFF003A00;
        private const uint c_chine = 0xFF007040;
        private const uint c_siam = 0xFF60FF80;
        private const uint c_inde = 0xFF008080;
        private const uint c_moyen_orient = 0xFF005000;
        private const uint c_tchita = 0xFF80FF00;
        private const uint c_japon = 0xFF808F00;
        private const uint c_afghanistan = 0xFF18F280;
        private const uint c_madagascar = 0xFFAE8700;
        private const uint c_afr_sud = 0xFF804000;
        private const uint c_congo = 0xFFAE5700;
        private const uint c_afr_orientale = 0xFFFF8000;
        private const uint c_afr_nord = 0xFFFF915B;
        private const uint c_egypte = 0xFF802000;
        private const uint c_alaska = 0xFFB68000;
        private const uint c_terr_nord_ouest = 0xFF505027;
        private const uint c_groenland = 0xFFFFFF00;
        private const uint c_alberta = 0xFFFFDD00;
        private const uint c_ontario = 0xFF949449;
        private const uint c_quebec = 0xFFFFFF33;
        private const uint c_etat_ouest = 0xFF505065;
        private const uint c_etat_est = 0xFF808000;
        private const uint c_am_centrale = 0xFFFFFF80;
        private const uint c_venezuela = 0xFFFF8080;
        private const uint c_bresil = 0xFF804040;
        private const uint c_perou = 0xFF800000;
        private const uint c_argentine = 0xFFFF0000;
        private const uint c_indonesie = 0xFF8000FF;
        private const uint c_nouv_guinee = 0xFFC600FF;
        private const uint c_austr_occidentale = 0xFF800040;
        private const uint c_austr_orientale = 0xFF400040;
        /// <summary>
        /// This is the texture drawn on screen. mapRecoloree overwrites its land pixels in place,
        /// so every holder of the returned reference sees the change.
        /// </summary>
        private static Texture2D t2dMap;
        /// <summary>
        /// The key texture is read pixel by pixel and never written. It must be at least as large
        /// as t2dMap, because mapRecoloree and calquePays read it at every coordinate of t2dMap
        /// with no bounds check.
        /// </summary>
        private static Texture2D t2dColorKey;

        /// <summary>
        /// Turns a key pixel value into the territory name used by the board lookup, so the
        /// returned strings must match the names rechercheSousTerritoireParNom searches for. For
        /// example, 0xFF0080FF gives "Europe Occidentale". The value 0 gives "Océan" and any
        /// unlisted value gives "ERROR". mapRecoloree tests for these two exact strings.
        /// </summary>
        public static string countryOfInt(uint uCountry)
        {
            switch(uCountry)
            {
                case color_ocean://Occean
                    return "Océan";

                case c_eur_occ:
                    return "Europe Occidentale";

                case c_eur_est:
                    return "Europe de l'Est";

                case c_scandinavie:
                    return "Scandinavie";

                case c_eur_nord:
                    return "Europe du Nord";

                case c_grande_bretagne:
                    return "Grande Bretagne";

                case  c_islande:
                    return "Islande";

                case c_ukraine:
                    return "Ukraine";

                case c_oural:
                    return "Oural";

                case c_siberie:
                    return "Sibérie";

                case c_yakoutie:
                    return "Yakoutie";

                case c_coree:
                    return "Corée";

                case c_mongolie:
                    return "Mongolie";

                case c_chine:
                    return "Chine";

                case c_siam:
                    return "Siam";

                case c_inde:
                    return "Inde";

                case c_moyen_orient:
                    return "Moyen-Orient";

                case c_tchita:
                    return "Tchita";

                case c_japon:
                    return "Japon";

                case c_afghanistan:
                    return "Afghanistan";
                case c_madagascar:
                    return "Madagascar";

                case c_afr_sud:
                    return "Afrique du Sud";

                case c_congo:
                    return "Congo";

                case c_afr_orientale:
                    return "Afrique Orientale";

                case c_afr_nord:
                    return "Afrique du Nord";

                case c_egypte:
                    return "Egypte";

                case c_alaska:
                    return "Alaska";

                case c_terr_nord_ouest:
                    return "Territoire du Nord-Ouest";

                case c_groenland:
                    return "Groenland";

                case c_alberta:
                    return "Alberta";

                case c_ontario:
                    return "Ontario";
                case c_quebec:
                    return "Québec";

                case c_etat_ouest:
                    return "Etat de l'Ouest";

                case c_etat_est:
                    return "Etat de l'Est";

                case c_am_centrale:
                    return "Amérique centrale";

                case c_venezuela:
                    return "Vénézuela";

                case c_bresil:
                    return "Brésil";

                case c_perou:
                    return "Pérou";

                case c_argentine:
                    return "Argentine";

                case c_indonesie:
                    return "Indonésie";

                case c_nouv_guinee:
                    return "Nouvelle-Guinée";
                case c_austr_occidentale:
                    return "Australie occidentale";

                case c_austr_orientale:
                    return "Australie orientale";

               default:
                    return "ERROR";

            }
        }

        private static uint intOfStringCountry(String sCountry)
        {
            switch (sCountry)
            {
                case "Europe Occidentale":
                    return c_eur_occ;
            }
            return c_etat_ouest;
        }


        /// <summary>
        /// Finds the territory under pixel (x, y) of the key texture. Coordinates outside the
        /// texture leave uReturn at 0, so they resolve to the name "Océan". In every case the
        /// result comes from the board lookup by name, with no separate check here for sea or
        /// unknown pixels.
        /// </summary>
        public static ClassSousTerritoire TerritoireEnXY(int x, int y)
        {
            uint uReturn = 0;
            var tData = new uint[1];
            if (x >= 0 && x < t2dColorKey.Width && y >= 0 && y < t2dColorKey.Height)
            {
                // Copies a single 1×1 rectangle into tData, so each call reads exactly one pixel.
                t2dColorKey.GetData(0, new Rectangle(x, y, 1, 1), tData, 0, 1);
                uReturn = tData[0];
            }

            String country = countryOfInt(uReturn);

            return ClassDonneesGlobales.plateauCourant.rechercheSousTerritoireParNom(country);
        }

        /// <summary>
        /// Must run before any other method of the class, since TerritoireEnXY, mapRecoloree and
        /// calquePays all dereference these two textures.
        /// </summary>
        public static void initialiser(ContentManager content)
        {
            t2dMap = content.Load<Texture2D>("Plateaux/detectionMap/map_display");
            t2dColorKey = content.Load<Texture2D>("Plateaux/detectionMap/map");
        }

        /// <summary>
        /// Overwrites each land pixel of t2dMap in place with its owner's colour and returns that
        /// same texture. The key colours are read from the unchanged detection map, so a later
        /// call shows the new owners.
        /// </summary>
        public static Texture2D mapRecoloree(ClassPlateau p)
        {
            // One-element buffer reused for every key pixel read in the loop.
            var tData = new uint[1];
            // Walks every pixel column by column. Each pixel costs one GetData and, for land, one
            // SetData, so the cost of a call grows with the full map area.
            for (int iX = 0; iX < t2dMap.Width; iX ++)
            { for (int iY = 0; iY < t2dMap.Height; iY ++)
                {
                     t2dColorKey.GetData(0, new Rectangle(iX, iY, 1, 1), tData, 0, 1);

                     string country = countryOfInt(tData[0]);

                     // Sea pixels, and pixels whose value matches no constant, keep the colour
                     // already in t2dMap.
                     if (country != "Océan" && country != "ERROR")
                     {
                         // Owners come from the global current board through plateauCourant.
                         ClassSousTerritoire st = ClassDonneesGlobales.plateauCourant.rechercheSousTerritoireParNom(country);
                         if (st != null)
                         {

                             // The owner's colour is packed into one uint byte by byte, with R, G,
                             // B and A in bytes 0 to 3. On a little-endian machine, R therefore
                             // ends up in the lowest byte of the value written.
                             Color col = st.Proprietaire.cCouleur;
                             byte[] tByte = new byte[4];
                             tByte[0] = col.R;
                             tByte[1] = col.G;
                             tByte[2] = col.B;
                             tByte[3] = col.A;
                             var tUint = new uint[1];
                             tUint[0] = BitConverter.ToUInt32(tByte, 0);
                             // Writes the pixel back into the shared display texture, which is why
                             // the colours persist between calls.
                             t2dMap.SetData(0, new Rectangle(iX, iY, 1, 1), tUint, 0, 1);
                         }
                     }
                }
            }
            return t2dMap;
        }

        public static Texture2D calquePays(ClassSousTerritoire st)
        {
            // The mask is a new texture of the map's size; the key colours are read from the
            // unchanged detection map, so the shared display map is left as it is.
            Texture2D t2d = new Texture2D(t2dMap.GraphicsDevice, t2dMap.Width, t2dMap.Height);
            // The key value to search for comes from intOfStringCountry, applied to the
            // territory's name.
            uint uPays = intOfStringCountry(st.Nom);
            var tu = new uint[1];
            for (int iX = 0; iX < t2dMap.Width; iX++)
            {
                for (int iY = 0; iY < t2dMap.Height; iY++)
                {
                    t2dColorKey.GetData(0, new Rectangle(iX, iY, 1, 1), tu, 0, 1);
                    // A pixel belongs to the mask only when its key value equals uPays exactly.
                    if (tu[0] == uPays)
                    {
                        // Matching pixels take the c_nouv_guinee value as their highlight colour;
                        // every other pixel becomes 0.
                        tu[0] = c_nouv_guinee;
                    }
                    else
                    {
                        tu[0] = 0;
                    }

                    // Each pixel is written into the new texture one at a time, so a call costs
                    // one read and one write per map pixel. The returned texture is not kept by
                    // this class.
                    t2d.SetData(0, new Rectangle(iX, iY, 1, 1), tu, 0, 1);
                }
            }

            return t2d;
        }
    }
}
