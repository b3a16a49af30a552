/*
 * Holds the game's shared state as fields: sounds, songs, textures, paddles, puck, table, scores,
 * timers and gamepad states. The constructor sets up the graphics device manager, a second content
 * manager, the camera and six 3D particle systems, and adds them as game components. Initialize
 * then sets paddle scales, speeds and start positions, the left, home and right targets across
 * each goal mouth, and the four goal posts, before handing off to base.Initialize. A 2D particle
 * pool is driven through shared fields: a caller sets emitx, emity and decidetype, calls
 * particlecreate to fill that emitter up to its cap, and calls particlecreate's partner
 * particleupdate to move and age the live particles one step per call.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AirPlay
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        #region fields
        GraphicsDeviceManager graphics;
        ContentManager content;
        SpriteBatch spriteBatch;

        int dog = 0;

        Random comselectedRand = new Random();
        bool p1selected = false;
        bool comselected = false;

        private bool ringactive = true;
        private float elapsedRing = 0f;
        int ringtime = 5;
        Random ringRand = new Random();
        int comseltime = 5;
        Random comseltimeRand = new Random();
        float elapsedSel = 0.0f;
        private bool newPlay = true;
        bool sfx = true;

        private bool levelUp = true;
        private int playerSelect = 6;
        private int computerSelect = 1;

        private Random computerSelectRand = new Random();
        private int whichplay = 1;
        private bool playingsong = false;
        private bool playerGoal = false;
        private bool computerGoal = false;

        private bool c001 = true;
        private bool c002 = true;
        private bool c003 = true;
        private bool c004 = true;
        private bool c005 = true;
        private bool c006 = true;
        private bool c007 = true;
        private bool c008 = true;
        private bool c009 = true;
        private bool c010 = true;
        private bool c011 = true;
        private bool c012 = true;
        private bool c013 = true;
        private bool c014 = true;

        private bool missilesalive = false;

        //new sounds and music
        private SoundEffect ballhit;
        private SoundEffect balllost;
        private SoundEffect cheer;
        private SoundEffect tally;
        private SoundEffect damage;

        Song pause;
        Song atomix;
        Song ballistix;
        Song bassix;
        Song breaks;
        Song downlow;
        Song funk;
        Song oceania;
        Song pind;
        Song valentine;
        Song pandora;

        SoundEffect trigamma;
        SoundEffect select;
        SoundEffect sounda;
        SoundEffect intro;
        SoundEffect swipe;
        SoundEffect back;
        SoundEffect laff;
        SoundEffect jet;
        SoundEffect hitball;
        SoundEffect hitplay;
        SoundEffect kickball;
        SoundEffect ring;
        SoundEffect die;
        SoundEffect airunsfx;
        SoundEffect bubbssfx;
        SoundEffect chieftansfx;
        SoundEffect cmdsfx;
        SoundEffect flashsfx;
        SoundEffect kingrenosfx;
        SoundEffect legionsfx;
        SoundEffect pinkssfx;
        SoundEffect primesfx;
        SoundEffect rushmoresfx;
        SoundEffect silversfx;
        SoundEffect spikesfx;
        SoundEffect tetzoosfx;
        SoundEffect vindasfx;

        #endregion
        //Particle Pool
        private void particlecreate()
        {
            // Count the live particles already at this exact origin with this type, so a repeat
            // call only tops the emitter up to ppemitter and does not add another full batch.
            ppemitterprime = 0;
            for (i = 0; i < part.Count; i++)
            {
                // Origins are compared with exact float equality, so a particle counts toward an
                // emitter only if it was made at exactly the current emitx and emity.
                if (part[i].xyorg.X == emitx && part[i].xyorg.Y == emity && part[i].used == true && part[i].type == decidetype)
                {
                    ppemitterprime++;
                }
            }
            if (ppemitterprime < ppemitter)
            {
                // Reuse free slots first, so the list only grows when no unused entry is left. The
                // loop also stops as soon as the cap is reached, leaving the remaining free slots
                // for later calls.
                for (i = 0; i < part.Count && ppemitterprime < ppemitter; i++)
                {
                    if (part[i].used == false)
                    {
                        part[i].type = decidetype;
                        part[i].xyorg.X = emitx;
                        part[i].xyorg.Y = emity;
                        part[i].xyoffset.X = 0;
                        part[i].xyoffset.Y = 0;
                        // Random.Next excludes its upper bound, so type 1 gets lifespan 5 to 20,
                        // vspd 1 to 10, hspd -10 to 10, clr 0 to 4 and size 1 or 2. rot is not
                        // reset for this type because particleupdate overwrites it on every step.
                        if (decidetype == 1)
                        {
                            part[i].lifespan = random.Next(5, 21);
                            part[i].halflife = 8;
                            part[i].vspd = random.Next(1, 11);
                            part[i].hspd = random.Next(-10, 11);
                            part[i].clr = random.Next(0, 5);
                            part[i].size = random.Next(1, 3);
                        }
                        // Type 2 gets lifespan 10 to 30, both speeds -10 to 10 and size 1 to 4.
                        // rot is reset to zero because particleupdate adds to it on each step, and
                        // a reused slot would otherwise keep its old angle.
                        if (decidetype == 2)
                        {
                            part[i].lifespan = random.Next(10, 31);
                            part[i].halflife = 8;
                            part[i].vspd = random.Next(-10, 11);
                            part[i].hspd = random.Next(-10, 11);
                            part[i].clr = 0;
                            part[i].rot = 0.0f;
                            part[i].size = random.Next(1, 5);
                        }
                        // Type 3 lifespan can be 0, which is why particleupdate frees this type
                        // with <= rather than ==. Its speeds run -10 to 20, so the drift leans
                        // toward positive X and Y. rot starts at 1 to 4 and size at 1 to 9.
                        if (decidetype == 3)
                        {
                            part[i].lifespan = random.Next(0, 81);
                            part[i].halflife = 24;
                            part[i].vspd = random.Next(-10, 21);
                            part[i].hspd = random.Next(-10, 21);
                            part[i].clr = 0;
                            part[i].rot = random.Next(1, 5);
                            part[i].size = random.Next(1, 10);
                        }
                        // The slot is claimed and counted even when decidetype is not 1, 2 or 3.
                        // In that case its motion fields keep whatever values they held before.
                        part[i].used = true;
                        existingparticles++;
                        ppemitterprime++;
                    }
                }
            }
            // Grow the pool only for the shortfall left after recycling. For example, with 60 live
            // at this emitter and 25 free slots, the loop above brings the count to 85 and this
            // adds 15 new entries. The list never shrinks.
            if (ppemitterprime < ppemitter)
            {
                while (ppemitterprime < ppemitter)
                {
                    // Each new entry is configured through the last index, which is the one just
                    // added.
                    part.Add(new Particles());
                    part[part.Count - 1].type = decidetype;
                    part[part.Count - 1].xyorg.X = emitx;
                    part[part.Count - 1].xyorg.Y = emity;
                    part[part.Count - 1].xyoffset.X = 0;
                    part[part.Count - 1].xyoffset.Y = 0;
                    if (decidetype == 1)
                    {
                        part[part.Count - 1].lifespan = random.Next(5, 21);
                        part[part.Count - 1].halflife = 8;
                        part[part.Count - 1].vspd = random.Next(1, 11);
                        part[part.Count - 1].hspd = random.Next(-10, 11);
                        part[part.Count - 1].clr = random.Next(0, 5);
                        part[part.Count - 1].size = random.Next(1, 3);
                    }
                    if (decidetype == 2)
                    {
                        part[part.Count - 1].lifespan = random.Next(10, 31);
                        part[part.Count - 1].halflife = 8;
                        part[part.Count - 1].vspd = random.Next(-10, 11);
                        part[part.Count - 1].hspd = random.Next(-10, 11);
                        part[part.Count - 1].clr = 0;
                        part[part.Count - 1].rot = 0.0f;
                        part[part.Count - 1].size = random.Next(1, 5);
                    }
                    if (decidetype == 3)
                    {
                        part[part.Count - 1].lifespan = random.Next(0, 81);
                        part[part.Count - 1].halflife = 24;
                        part[part.Count - 1].vspd = random.Next(-10, 21);
                        part[part.Count - 1].hspd = random.Next(-10, 21);
                        part[part.Count - 1].clr = 0;
                        part[part.Count - 1].rot = random.Next(1, 5);
                        part[part.Count - 1].size = random.Next(1, 10);
                    }
                    part[part.Count - 1].used = true;
                    existingparticles++;
                    ppemitterprime++;
                }
            }
        }

        private void particleupdate()
        {
            // The counter lets the scan be skipped when nothing is live. This only works while
            // existingparticles matches the number of used flags, and both methods keep the two in
            // step.
            if (existingparticles > 0)
            {
                for (i = 0; i < part.Count; i++)
                {
                    if (part[i].used == true)
                    {
                        if (part[i].type == 1)
                        {
                            // The vertical step changes over the particle's life. Take vspd 6,
                            // halflife 8, lifespan 20: the subtracted term is 8-20+5 = -7, so Y
                            // drops by 13. At lifespan 13 it drops by 6, and at lifespan 5 the
                            // term is 8, so Y rises by 2. Y first moves toward negative values and
                            // then turns back.
                            part[i].xyoffset.Y -= (part[i].vspd - (part[i].halflife - part[i].lifespan + 5));
                            part[i].xyoffset.X += part[i].hspd;
                            // Type 1 gets a fresh random angle from 0 to 360 on every step rather
                            // than spinning steadily.
                            part[i].rot = random.Next(0, 361);
                            part[i].lifespan -= 1;
                            // An exact zero test is enough for this type, because lifespan starts
                            // at 5 or more and drops by one per step.
                            if (part[i].lifespan == 0)
                            {
                                part[i].used = false;
                                existingparticles--;
                            }
                        }
                        if (part[i].type == 2)
                        {
                            part[i].xyoffset.Y += part[i].vspd;
                            part[i].xyoffset.X += part[i].hspd;
                            // Types 2 and 3 move in a straight line at constant speed and spin by
                            // 0.5 per step.
                            part[i].rot += 0.5f;
                            part[i].lifespan -= 1;
                            if (part[i].lifespan == 0)
                            {
                                part[i].used = false;
                                existingparticles--;
                            }
                        }
                        if (part[i].type == 3)
                        {
                            part[i].xyoffset.Y += part[i].vspd;
                            part[i].xyoffset.X += part[i].hspd;
                            part[i].rot += 0.5f;
                            part[i].lifespan -= 1;
                            // A type 3 particle created with lifespan 0 reaches -1 on its first
                            // step and is freed here. Particles of any type other than 1, 2 or 3
                            // are neither moved nor freed by this method.
                            if (part[i].lifespan <= 0)
                            {
                                part[i].used = false;
                                existingparticles--;
                            }
                        }
                    }
                }
            }
        }
        
        private int Level = 1;
        List<Projectile> projectiles = new List<Projectile>();
        TimeSpan timeToNextProjectile = TimeSpan.Zero;

        #region Screen management
        Screen mCurrentScreen;

        TitleState mTitleState;
        MainState mMainState;

        #endregion
        /// <summary>
        /// Loop index shared by particlecreate and particleupdate instead of a local. Calling one
        /// of them from inside the other's loop would therefore overwrite the other's position.
        /// </summary>
        int i;
        /// <summary>
        /// Number of used slots across all emitters. particlecreate adds one per claimed slot and
        /// particleupdate subtracts one per expiry.
        /// </summary>
        private int existingparticles = 0;
        /// <summary>
        /// Set by the caller before particlecreate; 1, 2 or 3 selects the motion profile in both
        /// particle methods.
        /// </summary>
        private int decidetype;
        List<Particles> part = new List<Particles>();
        /// <summary>
        /// Emitter origin for the next particlecreate call. Both coordinates start at -1 until a
        /// caller sets them.
        /// </summary>
        int emitx = -1;
        int emity = -1;
        Random random = new Random();
        #region CameraSetup
        #region check
        public Camera camera;
        #endregion
        #endregion
        #region pools
        /// <summary>
        /// Maximum number of live particles per combination of origin and type.
        /// </summary>
        private const int ppemitter = 100;
        /// <summary>
        /// Scratch count used inside particlecreate; it is reset at the start of every call.
        /// </summary>
        private int ppemitterprime;

        /// <summary>
        /// Applied to the back buffer in the constructor, before the device is created.
        /// </summary>
        int preferredWindowWidth = 1280;
        int preferredWindowHeight = 720;
        #endregion
        #region mainmenu
        private bool menuUp = false;
        private bool menuDown = false;
        menu m;

        #endregion
        #region textures
        #region 3d stuff
        private Texture2D particletexture;
        ParticleSystem explosionParticles;
        ParticleSystem explosionSmokeParticles;
        ParticleSystem projectileTrailParticles;
        ParticleSystem smokePlumeParticles;
        ParticleSystem fireParticles;
        ParticleSystem fireParticles1;
        #endregion

        private Texture2D p001;
        private Texture2D p001s;
        private Texture2D p002;
        private Texture2D p002s;
        private Texture2D p003;
        private Texture2D p003s;
        private Texture2D p004;
        private Texture2D p004s;
        private Texture2D p005;
        private Texture2D p005s;
        private Texture2D p006;
        private Texture2D p006s;
        private Texture2D p007;
        private Texture2D p007s;
        private Texture2D p008;
        private Texture2D p008s;
        private Texture2D p009;
        private Texture2D p009s;
        private Texture2D p010;
        private Texture2D p010s;
        private Texture2D p011;
        private Texture2D p011s;
        private Texture2D p012;
        private Texture2D p012s;
        private Texture2D p013;
        private Texture2D p013s;
        private Texture2D p014;
        private Texture2D p014s;
        private Texture2D p015;
        private Texture2D p015s;
        Texture2D lost;
        Texture2D go;
        Texture2D champion;
        Texture2D pushA;
        Texture2D Black;
        Texture2D p1start;
        Texture2D p2start;
        Texture2D ready1;
        Texture2D ready2;
        Texture2D dog001;
        Texture2D dog002;
        Texture2D gamePad;
        Texture2D triSmall;
        Texture2D comGoal;
        Texture2D playGoal;
        Texture2D gameOver;
        Texture2D buttA;
        Texture2D buttB;
        Texture2D buttX;
        Texture2D buttExit;
        Texture2D infobutt;
        Texture2D howbutt;
        Texture2D pushY;
        Texture2D pushX;
        Texture2D hold;
        Texture2D buyit;
        private bool selectionp1;
        private bool selectioncom;
        
        Texture2D airun;
        Texture2D bubbs;
        Texture2D chieftan;
        Texture2D cmd;
        Texture2D flash;
        Texture2D legion;
        Texture2D pinks;
        Texture2D prime;
        Texture2D rushmore;
        Texture2D shadow;
        Texture2D silver;
        Texture2D spike;
        Texture2D tetzoo;
        Texture2D vinda;
        Texture2D kingreno;
        Texture2D toplines;
        Texture2D bottomlines;

        TextureCube SkyboxTexture;
        #endregion

        Vector2 viewportCentre;
        #region ProjectedTexture
        Plane lightPlane = new Plane(Vector3.Up, -.1f);
        #endregion
        #region intro
        #region textures
        Texture2D gamma;
        Texture2D CharBG;
        Texture2D CharTem;
        Texture2D speedo;
        Texture2D speedArrow;
        Texture2D wall;
        Texture2D AButton;
        Texture2D tri;
        Texture2D howto;
        Texture2D died;
        Texture2D bullet;
        #endregion
        
        float interval = 1000;
        List<Particle> particles = new List<Particle>();
        Random rand = new Random();

        #region oldvariables
        int oldlives = 0;
        int oldlives1 = 0;
        
        #endregion

        Vector2 bPosition1, bPosition2;
        float bScale;
        float bRotation;
        Vector2 bOrigin = Vector2.Zero;

        float camtime = 0.0f;

        float LevelOpacity = 255;
        #endregion
        #region variables
        byte logoOpacity;
        byte gammaOpacity;
        byte dogOpacity;
        float Opac;
        float goalBannerTime;

        #region TIP
        SpriteBatch mBatch;
        Texture2D mHealthBar;
        int mCurrentHealth;
        Texture2D mHealthBar1;
        SpriteFont mTime;
        SpriteFont mTimeM;
        /// <summary>
        /// Set to three minutes in Initialize.
        /// </summary>
        TimeSpan mGameTimeRemaining;
        int mCurrentHealth1 = 1000;
        #endregion

        bool loading;
        Texture2D congrats;
        Texture2D congrats1;
        int load = 1;
        private Splash splash_screen;
        #endregion
        #region Additional main2 variables
        float puckElapsed;
        float elapsedselect;
        float elapsedTime = 0;
        float elapsedTimeJet = 0;
        float elapsedTimeHit = 0;
        float elapsedTimeTitle = 0;
        #endregion
        #region LOGOU
        float elapsedTimeScore = 0.0f;
        #endregion
        #region Skysphere
        Model SkySphere;
        Effect SkySphereEffect;
        #endregion
        #region intro variables
        float timer;
        Texture2D particleTexture;
        Vector2 origin;
        Vector2 emitterPosition;
        float timerP;
        float intervalP = .01f;
        float maxTimeP = 2f;
        #endregion
        #region Scores
        public int playerScore = 0;
        public int computerScore = 0;
        private int totalScore = 0;

        /// <summary>
        /// Gets the player score.
        /// </summary>
        /// <value>The score.</value>
        public int Score { get { return playerScore; } }
        #endregion
        #region Light Positions and stuff
        Vector3 lightPos;
        int playerScoreD = 0;
        int computerScoreD = 0;
        bool playingTallySound = false;
        #endregion
        #region Moving computer positions
        Vector3 computerHomePosition;
        Vector3 computerLeftPosition;
        Vector3 computerRightPosition;
        Vector3 computerHomePosition1;
        Vector3 computerLeftPosition1;
        Vector3 computerRightPosition1;
        #endregion
        #region Moving Player Positions
        Vector3 player1HomePosition;
        Vector3 player1LeftPosition;
        Vector3 player1RightPosition;
        #endregion
        Vector3 oldPuckPosition = new Vector3();
        #region additional variables used in update for swaying 
        float elapsedTimeResult = 0;
        float elapsedOver = 0;
        float elapsedTallyPlay = 0;
        #endregion
        #region game stuff
        bool playerTouch = true;
        HockeyTable hockeyTable = new HockeyTable();
        Puck puck = new Puck();
        Dude Dude = new Dude();
        Dude1 Dude1 = new Dude1();
        Dude2 Dude2 = new Dude2();
        Ring Ring = new Ring();
        LogoGo LogoGo = new LogoGo();
        Logo Logo = new Logo();
        Player playerPaddle = new Player();
        Player1 playerPaddle1 = new Player1();
        Computer computerPaddle = new Computer();
        Computer1 computerPaddle1 = new Computer1();
        /// <summary>
        /// The first index picks the table end: 0 is at +Depth/2 and 1 is at -Depth/2. The second
        /// index picks the side: 0 is at +GoalRadius and 1 is at -GoalRadius.
        /// </summary>
        RoundObject[,] goalPosts = new RoundObject[2, 2];
        int lives = 3;
        int lives1 = 3;
        float elapsedLevelScene = 0;
        int sceneSelect = 0;
        #endregion
        #region missilesstuff
        Missile missiles = new Missile();
        #endregion
        #region Gamepads
        GamePadState oldpadtwo;
        GamePadState padtwo;
        GamePadState pad1;
        GamePadState oldpad1;
        GamePadState oldpad2;
        // The keyboard as the last update saw it, so a key can be told as newly pressed.
        KeyboardState oldKeyboard;
        #endregion

        #region Sounds and music
        PlayerIndex CurrentPlayer;
        PlayerIndex CurrentPlayer1;
        #endregion

        #region movingprojectstuff
        float oldpuckvelocity = 0;
        #endregion

        public Game1()
        {
            graphics = new GraphicsDeviceManager(this);
            // This manager is separate from the built-in Content and gets no root directory here.
            // Loads through it therefore include the Content folder in the asset path, as the menu
            // font load in Initialize does.
            content = new ContentManager(Services);
            camera = new Camera(this);
            // Added as a component so the game updates it. SetupEffectDefaults reads its View and
            // Projection.
            Components.Add(camera);
            graphics.PreferredBackBufferWidth = preferredWindowWidth;
            graphics.PreferredBackBufferHeight = preferredWindowHeight;

            // The particle systems are given the built-in Content, not the separate manager
            // created above.
            explosionParticles = new ExplosionParticleSystem(this, Content);
            explosionSmokeParticles = new ExplosionSmokeParticleSystem(this, Content);
            projectileTrailParticles = new ProjectileTrailParticleSystem(this, Content);
            smokePlumeParticles = new SmokePlumeParticleSystem(this, Content);
            fireParticles = new FireParticleSystem(this, Content);
            fireParticles1 = new FireParticleSystem1(this, Content);

            // Components with a lower DrawOrder draw first, so fire appears over explosions,
            // trails and smoke. fireParticles1 gets no explicit order and keeps whatever its class
            // sets.
            smokePlumeParticles.DrawOrder = 100;
            explosionSmokeParticles.DrawOrder = 200;
            projectileTrailParticles.DrawOrder = 300;
            explosionParticles.DrawOrder = 400;
            fireParticles.DrawOrder = 500;

            Components.Add(explosionParticles);
            Components.Add(explosionSmokeParticles);
            Components.Add(projectileTrailParticles);
            Components.Add(smokePlumeParticles);
            Components.Add(fireParticles);
            Components.Add(fireParticles1);
            // Gamer services features need this component in the collection.
            Components.Add(new GamerServicesComponent(this));
        }

        protected override void Initialize()
        {
            // The graphics device exists once Initialize runs, so the viewport can be read here
            // and not in the constructor.
            viewportCentre = new Vector2(graphics.GraphicsDevice.Viewport.Width / 2, graphics.GraphicsDevice.Viewport.Height / 2);
            spriteBatch = new SpriteBatch(graphics.GraphicsDevice);
            splash_screen = new Splash(graphics);
            playingsong = false;

            // The three menu items share x 20 and sit 80 pixels apart vertically.
            m = new menu(Color.Black, Color.Red, content.Load<SpriteFont>("Content\\myTime"));
            m.addMenuItem("Arcade: 1P", new Vector2(20, 460));
            m.addMenuItem("Versus", new Vector2(20, 540));
            m.addMenuItem("Arcade: 2P", new Vector2(20, 620));

            // The paddles near centre ice (z 50 and -60) use scale 0.4. The pair on the goal lines
            // (z ±230) use 0.25.
            computerPaddle.rscale = 0.4f;
            computerPaddle1.rscale = 0.25f;
            playerPaddle.rscale = 0.4f;
            playerPaddle1.rscale = 0.25f;
            LogoGo.rscale = 1f;
            mGameTimeRemaining = new TimeSpan(0, 3, 0);
            hockeyTable.Position = new Vector3(0, 0, 0);
            Logo.Position = new Vector3(0, 0, 0);
            hockeyTable.rscale = 1f;
            puck.rscale = 3f;
            missiles.Position = new Vector3(0, 5, 0);
            missiles.rscale = 20f;
            missiles.MaxVelocity = 10f;

            computerPaddle.Position = new Vector3(0, 0, -60);
            computerPaddle.TargetPosition = new Vector3(0, 0, -60);
            computerPaddle1.Position = new Vector3(0, 0, -230);
            computerPaddle1.TargetPosition = new Vector3(0, 0, -230);
            playerPaddle.Position = new Vector3(0, 0, 50);
            playerPaddle1.Position = new Vector3(0, 0, 230);
            playerPaddle.MaxVelocity = 180f;
            playerPaddle1.MaxVelocity = 180f;

            // The targets sit on the player's goal line at z 230, one goal radius either side of
            // centre. They depend on hockeyTable already being built, which its field initializer
            // ensures.
            player1LeftPosition = new Vector3(-hockeyTable.GoalRadius, 0, 230);
            player1RightPosition = new Vector3(hockeyTable.GoalRadius, 0, 230);
            player1HomePosition = new Vector3(0, 0, 230);

            computerPaddle.MaxVelocity = 180f;
            computerPaddle1.MaxVelocity = 180f;
            // The same three-point layout is used for both computer paddles, one set at z -60 and
            // one at z -230.
            computerLeftPosition = new Vector3(-hockeyTable.GoalRadius, 0, -60);
            computerRightPosition = new Vector3(hockeyTable.GoalRadius, 0, -60);
            computerLeftPosition1 = new Vector3(-hockeyTable.GoalRadius, 0, -230);
            computerRightPosition1 = new Vector3(hockeyTable.GoalRadius, 0, -230);
            computerHomePosition = new Vector3(0, 0, -60);
            computerHomePosition1 = new Vector3(0, 0, -230);

            // Posts mark each goal mouth at ±GoalRadius on both table ends, half the table depth
            // from centre. They are built with zero velocity and zero floats, and the final flag
            // is true.
            goalPosts[0, 0] = new RoundObject(new Vector3(hockeyTable.GoalRadius, 0, hockeyTable.Depth / 2f), Vector3.Zero, 0f, 0f, true);
            goalPosts[0, 1] = new RoundObject(new Vector3(-hockeyTable.GoalRadius, 0, hockeyTable.Depth / 2f), Vector3.Zero, 0f, 0f, true);
            goalPosts[1, 0] = new RoundObject(new Vector3(hockeyTable.GoalRadius, 0, -hockeyTable.Depth / 2f), Vector3.Zero, 0f, 0f, true);
            goalPosts[1, 1] = new RoundObject(new Vector3(-hockeyTable.GoalRadius, 0, -hockeyTable.Depth / 2f), Vector3.Zero, 0f, 0f, true);

            // Comes last because the base call initializes the components and triggers content
            // loading, and both may rely on the values set above.
            base.Initialize();
        }

        #region Prototype Load and Unload
        /// <summary>
        /// Every mesh effect must be a BasicEffect, because the foreach casts each one. The method
        /// sets only lighting, Projection and View on each effect. The returned absolute bone
        /// transforms are left for the caller to combine into world matrices. Projection and View
        /// are copied from the camera at the time of the call, so the camera should be current
        /// first.
        /// </summary>
        Matrix[] SetupEffectDefaults(Model myModel)
        {
            Matrix[] absoluteTransforms = new Matrix[myModel.Bones.Count];
            myModel.CopyAbsoluteBoneTransformsTo(absoluteTransforms);

            foreach (ModelMesh mesh in myModel.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.EnableDefaultLighting();
                    effect.Parameters["Projection"].SetValue(camera.Projection);
                    effect.Parameters["View"].SetValue(camera.View);
                }
            }

            return absoluteTransforms;
        }
        #endregion
    }
}
