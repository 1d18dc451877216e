/*
 * Runs the whole game as one state machine: each Update reads the gamepads and advances the screen
 * chosen by the integer gameState, and Draw renders that screen from the fields Update leaves
 * behind. Startup goes through two logo animations, an agreement page and a splash screen where
 * Start picks the pad, then a storage and high-score gate in front of the main menu. The menu
 * leads to three play modes that share one gameplay branch, switched by endlessPlay and speedPlay,
 * and to settings and info screens that return to the menu on B. Landed rocks become entries in
 * the fixed blocks array, and the gauges, multiplier, place holder and score counter are linked to
 * one another lazily during gameplay. Finished rounds call base.Initialize, which reloads content
 * and rebuilds those display objects for the next round.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace RockBlocks
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class RockBlocksGame : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Created in the constructor, which is where the 800 by 600 back buffer is requested; the
        /// GraphicsDevice that LoadContent and Draw use comes from it.
        /// </summary>
        GraphicsDeviceManager graphics;
        /// <summary>
        /// Recreated by LoadContent, which disposes the previous batch first; Draw wraps every
        /// screen in a single Begin and End pair on this batch.
        /// </summary>
        SpriteBatch spriteBatch;
        /// <summary>
        /// Animation shown in state 0; Update sets this to null in the same step that leaves that
        /// state, and a later LoadContent run builds a new one.
        /// </summary>
        JaldeZo jaldeZoGraphics;
        /// <summary>
        /// Animation shown in state 1; it is released the same way when that state hands over to
        /// the agreement screen, state 13.
        /// </summary>
        TalriTix talriTixGraphics;
        SplashScreen splashScreen;
        GameMenu gameMenu;
        BackGround gameBackground;
        RockGraphic rockGraphics;
        /// <summary>
        /// Holds one bottom value per rock row: a moving rock advances toward its row's value, a
        /// landing subtracts 30, clears add back, and a board wipe replaces the whole map with a
        /// new GameMap.
        /// </summary>
        GameMap gameMap;
        GuitarStrings guitarStrings;
        SpeedGauge speedGauge;
        /// <summary>
        /// Receives a success or failure report from landings and strums; its warningZone,
        /// totalMisses and maxMisses drive the gauge reset after a miss and the flashing miss
        /// display in Draw.
        /// </summary>
        HitsAndMisses hitsAndMisses;
        ShapeGauge shapeGauge;
        ColorGauge colorGauge;
        /// <summary>
        /// Is handed the shape, color and speed gauges and the hit tracker through set calls in the
        /// gameplay branch, each made when the matching status flag shows that link is missing;
        /// PlaceHolder is then given this object the same way.
        /// </summary>
        TotalMultiplier totalMultiplier;
        /// <summary>
        /// Takes point awards through scorePt from landings and strums, and is itself linked into
        /// ScoreCounter, which HighScores and LevelArea are linked to in turn.
        /// </summary>
        PlaceHolder placeHolder;
        ScoreCounter scoreCounter;
        GameOver gameOverMessage;
        PauseMenu pauseMenu;
        LevelArea levelArea;
        Credits creditsPage;
        MusicVolume musicVolume;
        ResetHighScore resetHighScoreScreen;
        HowToPlay howToPlay;
        EasterEggs easterEggs;
        HighScoreBackground highScoreBackground;
        /// <summary>
        /// Built on the first pass through the splash state and not rebuilt by LoadContent, so
        /// loaded score data outlives each round; states 2 to 10 move to state 11 when its
        /// memoryJacked flag is set.
        /// </summary>
        HighScores highScores;
        SpriteFont font1;
        SpriteFont font2;
        SpriteFont font3;
        /// <summary>
        /// Played through MediaPlayer from the splash screen; the music volume screen changes
        /// MediaPlayer.Volume, and the effect volume screen pauses the player and resumes it on
        /// exit.
        /// </summary>
        Song backgroundSound;

        /// <summary>
        /// Pad picked by Start on the splash screen; the menu, gameplay and settings screens read
        /// input from this pad alone, while screens 2, 12, 13 and 14 poll all four pads.
        /// </summary>
        PlayerIndex theController;
        /// <summary>
        /// Shared press latch: a screen clears it when it acts on a press and sets it again on
        /// release, so a held button acts once. Menu navigation, the info screens' B button, volume
        /// steps and the game-over commit all use it, so a screen change can leave it false and the
        /// next screen then waits for a release first.
        /// </summary>
        bool menuCanPress;
        /// <summary>
        /// Back latch for the main menu: the press clears it, and the return to the splash screen
        /// happens on the following release.
        /// </summary>
        bool backButtonCanPress;
        /// <summary>
        /// Second shared latch meaning the next press may be taken; used by the menu's A select,
        /// the pause menu's DPad steps, the high-score reset and how-to-play paging, and set true
        /// by many transitions so the next screen accepts input straight away.
        /// </summary>
        bool anotherPressingButton;

        /// <summary>
        /// Set by an A press on the main menu and consumed on the A release, which is the moment
        /// the highlighted option is carried out.
        /// </summary>
        bool menuSelectPressed;
        /// <summary>
        /// Direction on the how-to-play screen that must be released before the next page turn: 1
        /// after Up, -1 after Down, 0 when nothing is pending.
        /// </summary>
        int strumState;

        /// <summary>
        /// Latch so that a single A press on the effect volume screen plays at most one test sound;
        /// it clears when A is released.
        /// </summary>
        bool sfxAButtonPressed;

        /// <summary>
        /// Highlighted main menu entry, 0 to 9, matching both the order of the labels in Draw and
        /// the index into menuCurrentColor.
        /// </summary>
        int menuOptionsCurrent;
        /// <summary>
        /// Pause menu entry counted from 1: Continue is 1, Record Score and Quit is 2, Quit is 3;
        /// pauseCurrentColor is indexed with this value minus one.
        /// </summary>
        int pauseGameOption;
        /// <summary>
        /// Label colors for the ten main menu entries: red for the highlighted one and yellow for
        /// the rest, rewritten as a whole on every highlight move.
        /// </summary>
        Color[] menuCurrentColor;
        /// <summary>
        /// Label colors for the three pause entries; Draw overwrites the middle one with gray in
        /// endless and speed play, where navigation skips it.
        /// </summary>
        Color[] pauseCurrentColor;

        /// <summary>
        /// inGameHelpOn tells whether the help overlay is toggled on, and inGameHelpReleased
        /// whether Back has been let go since the last toggle; the gameplay branch moves the pair
        /// through four steps.
        /// </summary>
        bool inGameHelpOn;
        /// <summary>
        /// Rocks move and help is drawn according to this flag too, so while Back is held to open
        /// or close the overlay the rock stays where it is.
        /// </summary>
        bool inGameHelpReleased;

        //Game States
        //0 = start of game / with JaldeZo logo
        //1 = with studio logo
        //2 = with splash screen
        //3 = at the menu
        //4 = playing game
        //5 = High Scores
        //6 = Credits
        //7 = Music Volumes
        //8 = Effects Volume
        //9 = Reset High Scores
        //10 = How To Play
        //11 = Memory Tease
        //12 = Not Purchased Screen
        //13 = License Text
        //14 = Controller Has Silver Profile
        int gameState;
        /// <summary>
        /// State that was active when the trial timer forced the purchase screen; state 12 restores
        /// it once the game has left trial mode, and a value of 0 there leads to Exit instead.
        /// </summary>
        int trialModeSaveGameState;

        //timer pieces
        int gameClock;
        /// <summary>
        /// Shared step counter: in the logo states it counts clock ticks after an animation ends,
        /// and in gameplay it counts up to 5 before gameplay logic runs. State changes set it to -1
        /// so the next state starts its count fresh.
        /// </summary>
        int pauseTimer;
        /// <summary>
        /// Updates since the speed gauge animator was started; the animator is advanced only after
        /// this passes 80.
        /// </summary>
        int speedGaugePause;

        //Splash Screen Color
        Color splashScreenColor;

        //The rock for the game
        Rock rock;
        //The blocks of the game
        Block[] blocks;

        //rng for making rocks
        Random randomNumberGenerator;

        //Game Over
        bool gameOver;

        //general game functions
        bool canPullTrigger;
        /// <summary>
        /// Free-running counter that re-enables canPullTrigger each time it passes 30; a strum does
        /// not reset it, so the wait before the next accepted strum is anywhere from 1 to 31
        /// Updates.
        /// </summary>
        int triggerPullTimer;

        /// <summary>
        /// True while the speed selection overlay is open or waiting to be applied; it stops rock
        /// movement, string input and strums, but pause menu handling still runs.
        /// </summary>
        bool gamePaused;
        /// <summary>
        /// True while the pause menu is shown; it also stops the rock from spawning or moving.
        /// </summary>
        bool gamePausedMenu;
        bool gamePausedPressed;
        /// <summary>
        /// Set when a pause option is chosen and cleared, inside an open pause menu, once Start and
        /// Right Shoulder are both up; a reopened menu therefore ignores A and the DPad until the
        /// button that opened it is released.
        /// </summary>
        bool gamePausedSelect;

        //Speed Button Pressed Triggers
        bool speedTriggerPulled;
        /// <summary>
        /// speedPulledUp and speedPulledDown latch DPad steps in the speed overlay; a step happens
        /// only when neither is set, so holding one direction also blocks the other.
        /// </summary>
        bool speedPulledUp;
        bool speedPulledDown;

        //confirm letting go of finish screen
        bool playerDone;

        //display string for music volume
        string volumeDisplay;

        //sound effect instances
        SoundEffectInstance[] soundEffectInstances;

        //endless play setting
        bool endlessPlay;

        //Speed Play Setting
        bool speedPlay;
        /// <summary>
        /// Leader score for the speed play results panel; newScore holds the challenger and
        /// tempScore the value oldScore had before the last rotation, so a losing challenger can be
        /// rolled back.
        /// </summary>
        uint oldScore;
        uint newScore;
        uint tempScore;
        /// <summary>
        /// Counts clears made in speed play below top speed; each time it passes 4 it is zeroed and
        /// the speed goes up by one.
        /// </summary>
        int collisionCountSpeedPlay;
        /// <summary>
        /// Set by a clear in speed play; the next gameplay Update wipes the board while the speed
        /// is below 10.
        /// </summary>
        bool collisionSpeedPlay;

        //Media check
        bool gameReadyToPlay;
        /// <summary>
        /// Set by the one MediaPlayer.Play call on the splash screen so the song is not started
        /// again; gameReadyToPlay becomes true once MediaPlayer reports Playing and that is what
        /// opens the splash input.
        /// </summary>
        bool startPlayMedia;

        //trail mode state restoration
        bool trailModeStateSet;

        //Pause screen vs. effect loader screenr transition
        int loadingCountDown;


        /// <summary>
        /// Requests an 800 by 600 back buffer, points content loading at the Content folder and
        /// adds the GamerServicesComponent, which the Guide and Gamer.SignedInGamers calls in
        /// Update rely on.
        /// </summary>
        public RockBlocksGame()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 800;
            graphics.PreferredBackBufferHeight = 600;
            Content.RootDirectory = "Content";

            Components.Add(new GamerServicesComponent(this));
        }

        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            // This override runs once at startup; finished rounds call base.Initialize instead, so
            // none of these assignments repeat and fields such as theController, loadingCountDown
            // and gamePausedSelect keep their values between rounds.
            gameState = 0;
            trialModeSaveGameState = 0;
            // gameClock starts at -1 so the first Update puts it at 0; state changes reuse the -1
            // value to restart the 0 to 60 cycle from its beginning.
            gameClock = -1;
            pauseTimer = -1;
            splashScreenColor = Color.White;

            theController = PlayerIndex.One;
            menuCanPress = true;
            menuSelectPressed = false;

            backButtonCanPress = true;

            menuOptionsCurrent = 0;
            // Ten colors, one per menu entry, with entry 0 highlighted red to agree with
            // menuOptionsCurrent starting at 0.
            menuCurrentColor = new Color[10];
            for (int i = 0; i < menuCurrentColor.Length; i++) { menuCurrentColor[i] = Color.Yellow; }
            menuCurrentColor[0] = Color.Red;

            // pauseGameOption counts from 1 while pauseCurrentColor counts from 0, so option 1,
            // Continue, is slot 0 and is the red one.
            pauseGameOption = 1;
            pauseCurrentColor = new Color[3];
            for (int i = 0; i < pauseCurrentColor.Length; i++) { pauseCurrentColor[i] = Color.Yellow; }
            pauseCurrentColor[0] = Color.Red;

            // LoadContent, reached through base.Initialize at the end of this method, replaces
            // this map with another new GameMap.
            gameMap = new GameMap();

            randomNumberGenerator = new Random();
            gameOver = false;
            // A strum is accepted on the first gameplay Update; after that canPullTrigger follows
            // the triggerPullTimer cycle.
            canPullTrigger = true;
            triggerPullTimer = 0;

            speedGaugePause = -1;

            gamePaused = false;
            gamePausedMenu = false;
            gamePausedPressed = false;
            gamePausedSelect = false;

            speedTriggerPulled = false;
            speedPulledUp = false;
            speedPulledDown = false;

            playerDone = false;

            // Board storage with a fixed 77 slots: a landing fills the first empty slot, clears
            // put null back, and Draw creates a new array of this size whenever it finds the field
            // null.
            blocks = new Block[77];

            highScores = null;
            anotherPressingButton = false;

            volumeDisplay = "Music Volume: ";

            // Sixteen sound instances shared by the effects in Update and the logo sound in Draw.
            // A sound takes the first null slot; when none is free the whole pool is disposed and
            // a new one started with that sound in slot 0. Slots are not cleared when a sound
            // ends, so the pool turns over after sixteen plays.
            soundEffectInstances = new SoundEffectInstance[16];

            sfxAButtonPressed = false;
            // Effects start at full volume; the effect volume screen moves this in steps of 0.01
            // within 0 to 1.
            SoundEffect.MasterVolume = 1.0f;

            endlessPlay = false;

            speedPlay = false;

            collisionCountSpeedPlay = 0;

            // All three speed play scores start at 0, so the first speed play results panel shows
            // a leader of 0 against the challenger's score.
            oldScore = 0;
            newScore = 0;
            tempScore = 0;

            collisionSpeedPlay = false;
            strumState = 0;

            // Splash input stays closed until the background song has been started and MediaPlayer
            // reports it playing.
            gameReadyToPlay = false;
            startPlayMedia = false;

            // Lets the trial timer redirect to the purchase screen once; state 12 clears it again
            // when it restores the saved state.
            trailModeStateSet = false;

            // -1 means the menu's loading delay has not begun; nothing else here sets it back to
            // -1, so the delay runs once per launch and later returns to the menu find it at 300.
            loadingCountDown = -1;

            // Help starts closed with Back re-armed, the one step in which rocks move.
            inGameHelpOn = false;
            inGameHelpReleased = true;
            // base.Initialize initializes the components, including the GamerServicesComponent,
            // and then calls LoadContent.
            base.Initialize();
        }

        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures. Each game end loads the
            // content again, so the previous batch is disposed first.
            if (spriteBatch != null) { spriteBatch.Dispose(); }
            // The batch is bound to the current GraphicsDevice; Draw uses it for every screen.
            spriteBatch = new SpriteBatch(GraphicsDevice);

            // font1 serves labels and menus, font2 the large numbers and high-score headings, and
            // font3 the volume and reset screen text.
            font1 = Content.Load<SpriteFont>("fonts/SpriteFont1");
            font2 = Content.Load<SpriteFont>("fonts/SpriteFont2");
            font3 = Content.Load<SpriteFont>("fonts/SpriteFont3");
            // The song is only stored here; the splash screen starts it.
            backgroundSound = Content.Load<Song>("songs/background1song");

            // Every display object is rebuilt on each load, and because rounds end with
            // base.Initialize this is how the gauges, score counter and map return as new
            // instances; the gameplay branch then re-links them. HighScores is not built here and
            // keeps its data.
            jaldeZoGraphics = new JaldeZo(this);
            talriTixGraphics = new TalriTix(this);
            splashScreen = new SplashScreen(this);
            gameMenu = new GameMenu(this);
            gameBackground = new BackGround(this);
            rockGraphics = new RockGraphic(this);
            guitarStrings = new GuitarStrings(this);
            speedGauge = new SpeedGauge(this);
            hitsAndMisses = new HitsAndMisses(this);
            shapeGauge = new ShapeGauge(this);
            colorGauge = new ColorGauge(this);
            totalMultiplier = new TotalMultiplier(this);
            // A new ScoreCounter replaces the old one on each reload, which is why the three play
            // options hand it to highScores again before play starts.
            scoreCounter = new ScoreCounter(this);
            placeHolder = new PlaceHolder(this);
            gameOverMessage = new GameOver(this);
            pauseMenu = new PauseMenu(this);
            // Replacing the map here resets every row's bottom value at the start of the next
            // round.
            gameMap = new GameMap();
            levelArea = new LevelArea(this);
            highScoreBackground = new HighScoreBackground(this);
            creditsPage = new Credits(this);
            musicVolume = new MusicVolume(this);
            resetHighScoreScreen = new ResetHighScore(this);
            howToPlay = new HowToPlay(this);
            easterEggs = new EasterEggs(this);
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
            // Trial limit: once TotalGameTime has a Minutes value above 4, the current state is
            // saved and the purchase screen, state 12, takes over. trailModeStateSet keeps this
            // from saving again while that screen is open.
            if (Guide.IsTrialMode)
            {
                if (gameTime.TotalGameTime.Minutes > 4)
                {
                    if (!trailModeStateSet)
                    {
                        trailModeStateSet = true;
                        trialModeSaveGameState = gameState;
                        gameState = 12;
                    }
                }
            }

            // gameClock counts 0 to 60 and wraps, making a cycle of 61 Updates; the logo animators
            // step on multiples of 10, and the splash prompt and miss warning flash by its two
            // halves.
            if(gameClock == -1)
            {
                gameClock = 0;
            }
            else
            {
                gameClock++;
            }

            // The value 61 is set back to 0 inside the same Update, so the states below see 0 to
            // 60 only.
            if(gameClock > 60)
            {
                gameClock = 0;
            }

            // Logo state: the first Update starts the animator, and after that it steps on clock
            // values 10, 20 through 60, six steps per 61-Update cycle.
            if(gameState == 0)
            {
                if (!jaldeZoGraphics.isAnimatorLive())
                {
                    jaldeZoGraphics.startAnimator();
                }
                else
                {
                    if(gameClock == 10 || gameClock == 20 || gameClock == 30 || gameClock == 40 || gameClock == 50 || gameClock == 60)
                    {
                        Animator animator = jaldeZoGraphics.getAnimator();

                        if (!animator.isOver())
                        {
                            animator.advance();
                        }
                        else
                        {
                            // After the animation is over, pauseTimer counts further ticks: -1
                            // becomes 0, then 1 to 5, and the seventh tick after the end moves on
                            // to state 1, which holds the last frame for about 70 Updates.
                            if (pauseTimer == -1)
                            {
                                pauseTimer = 0;
                            }
                            else
                            {
                                if (pauseTimer == 5)
                                {
                                    gameClock = -1;
                                    gameState = 1;
                                    pauseTimer = -1;

                                    // The logo object is dropped in the same step that changes
                                    // gameState, so the Draw that follows renders state 1 and does
                                    // not read it.
                                    jaldeZoGraphics = null;
                                }
                                else
                                {
                                    pauseTimer++;
                                }
                            }
                        }
                    }
                }
            }
            else if (gameState == 1)
            {
                // Second logo state, with the same start, ten-tick stepping and seven-tick hold as
                // state 0, after which the agreement screen, state 13, follows.
                if (!talriTixGraphics.isAnimatorLive())
                {
                    talriTixGraphics.startAnimator();
                }
                else
                {
                    if (gameClock == 10 || gameClock == 20 || gameClock == 30 || gameClock == 40 || gameClock == 50 || gameClock == 60)
                    {
                        Animator animator = talriTixGraphics.getAnimator();

                        if (!animator.isOver())
                        {
                            animator.advance();
                        }
                        else
                        {
                            if (pauseTimer == -1)
                            {
                                pauseTimer = 0;
                            }
                            else
                            {
                                if (pauseTimer == 5)
                                {
                                    gameClock = -1;
                                    gameState = 13;
                                    pauseTimer = -1;

                                    // Released in the same step as the state change, like the
                                    // first logo.
                                    talriTixGraphics = null;
                                }
                                else
                                {
                                    pauseTimer++;
                                }
                            }
                        }
                    }
                }
            }
            else if (gameState == 2)
            {
                // Built here the first time the splash screen runs, using theController, which is
                // still pad One at that point on first launch.
                if (highScores == null)
                {
                    highScores = new HighScores(theController);
                }

                if (highScores != null)
                {
                    if (!highScores.memoryJacked)
                    {
                        if (backgroundSound != null)
                        {
                            // The song is started once; startPlayMedia stops a second Play call
                            // while MediaPlayer still reads Stopped, and the first Update that
                            // sees Playing opens the splash input through gameReadyToPlay.
                            if (MediaPlayer.State == MediaState.Stopped)
                            {
                                if (!startPlayMedia)
                                {
                                    MediaPlayer.Play(backgroundSound);
                                    startPlayMedia = true;
                                }
                            }
                            else if (MediaPlayer.State == MediaState.Playing)
                            {
                                if (!gameReadyToPlay)
                                {
                                    gameReadyToPlay = true;
                                }
                            }
                        }

                        if (gameReadyToPlay)
                        {
                            // Pad input is ignored while the Guide overlay is showing.
                            if (!Guide.IsVisible)
                            {
                                // Back on any of the four pads leaves the game: in trial mode to
                                // the purchase screen, otherwise through Exit. Each pad is read in
                                // its own try block so an exception on one does not skip the
                                // checks for the others.
                                try
                                {
                                    if (GamePad.GetState(PlayerIndex.One).Buttons.Back == ButtonState.Pressed)
                                    {
                                        if (Guide.IsTrialMode)
                                        {
                                            gameState = 12;
                                        }
                                        else
                                        {
                                            Exit();
                                        }
                                    }
                                }
                                catch { }
                                try
                                {
                                    if (GamePad.GetState(PlayerIndex.Two).Buttons.Back == ButtonState.Pressed)
                                    {
                                        if (Guide.IsTrialMode)
                                        {
                                            gameState = 12;
                                        }
                                        else
                                        {
                                            Exit();
                                        }
                                    }
                                }
                                catch { }
                                try
                                {
                                    if (GamePad.GetState(PlayerIndex.Three).Buttons.Back == ButtonState.Pressed)
                                    {
                                        if (Guide.IsTrialMode)
                                        {
                                            gameState = 12;
                                        }
                                        else
                                        {
                                            Exit();
                                        }
                                    }
                                }
                                catch { }
                                try
                                {
                                    if (GamePad.GetState(PlayerIndex.Four).Buttons.Back == ButtonState.Pressed)
                                    {
                                        if (Guide.IsTrialMode)
                                        {
                                            gameState = 12;
                                        }
                                        else
                                        {
                                            Exit();
                                        }
                                    }
                                }
                                catch { }

                                bool buttonCheck = false;

                                if (!buttonCheck)
                                {
                                    // Start makes that pad theController. Pads are checked One to
                                    // Four and each match overwrites the previous one, so if pads
                                    // One and Three press Start in the same Update, pad Three is
                                    // the one that ends up chosen.
                                    try
                                    {
                                        if (GamePad.GetState(PlayerIndex.One).Buttons.Start == ButtonState.Pressed)
                                        {
                                            theController = PlayerIndex.One;

                                            // The menu needs a profile on that pad that is signed
                                            // in to Xbox Live; otherwise the player goes to state
                                            // 14, whose B button leads back here. highScores is
                                            // told the pad so its storage and saves use that
                                            // player.
                                            if (Gamer.SignedInGamers[theController].IsSignedInToLive)
                                            {
                                                if(highScores != null)
                                                {
                                                    highScores.setPlayerIndex(theController);
                                                }

                                                // anotherPressingButton is armed so the menu's A
                                                // select works as soon as the menu accepts input.
                                                gameClock = -1;
                                                gameState = 3;
                                                pauseTimer = -1;
                                                anotherPressingButton = true;
                                            }
                                            else
                                            {
                                                gameClock = -1;
                                                gameState = 14;
                                                pauseTimer = -1;
                                                anotherPressingButton = true;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        gameClock = -1;
                                        gameState = 14;
                                        pauseTimer = -1;
                                        anotherPressingButton = true;
                                    }

                                    try
                                    {
                                        if (GamePad.GetState(PlayerIndex.Two).Buttons.Start == ButtonState.Pressed)
                                        {
                                            theController = PlayerIndex.Two;

                                            if (Gamer.SignedInGamers[theController].IsSignedInToLive)
                                            {
                                                if (highScores != null)
                                                {
                                                    highScores.setPlayerIndex(theController);
                                                }

                                                gameClock = -1;
                                                gameState = 3;
                                                pauseTimer = -1;
                                                anotherPressingButton = true;
                                            }
                                            else
                                            {
                                                gameClock = -1;
                                                gameState = 14;
                                                pauseTimer = -1;
                                                anotherPressingButton = true;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        gameClock = -1;
                                        gameState = 14;
                                        pauseTimer = -1;
                                        anotherPressingButton = true;
                                    }

                                    try
                                    {
                                        if (GamePad.GetState(PlayerIndex.Three).Buttons.Start == ButtonState.Pressed)
                                        {
                                            theController = PlayerIndex.Three;

                                            if (Gamer.SignedInGamers[theController].IsSignedInToLive)
                                            {
                                                if (highScores != null)
                                                {
                                                    highScores.setPlayerIndex(theController);
                                                }

                                                gameClock = -1;
                                                gameState = 3;
                                                pauseTimer = -1;
                                                anotherPressingButton = true;
                                            }
                                            else
                                            {
                                                gameClock = -1;
                                                gameState = 14;
                                                pauseTimer = -1;
                                                anotherPressingButton = true;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        gameClock = -1;
                                        gameState = 14;
                                        pauseTimer = -1;
                                        anotherPressingButton = true;
                                    }

                                    try
                                    {
                                        if (GamePad.GetState(PlayerIndex.Four).Buttons.Start == ButtonState.Pressed)
                                        {
                                            theController = PlayerIndex.Four;

                                            if (Gamer.SignedInGamers[theController].IsSignedInToLive)
                                            {
                                                if (highScores != null)
                                                {
                                                    highScores.setPlayerIndex(theController);
                                                }

                                                gameClock = -1;
                                                gameState = 3;
                                                pauseTimer = -1;
                                                anotherPressingButton = true;
                                            }
                                            else
                                            {
                                                gameClock = -1;
                                                gameState = 14;
                                                pauseTimer = -1;
                                                anotherPressingButton = true;
                                            }
                                        }
                                    }
                                    catch
                                    {
                                        gameClock = -1;
                                        gameState = 14;
                                        pauseTimer = -1;
                                        anotherPressingButton = true;
                                    }
                                }
                            }
                        }

                        // The prompt is blue for clock values 0 to 30 and yellow for 31 to 60, so
                        // it flashes once per 61-Update cycle.
                        if (gameClock <= 30) { splashScreenColor = Color.Blue; }
                        else { splashScreenColor = Color.Yellow; }
                    }
                    else
                    {
                        // Once the high-score object reports memoryJacked the splash gives way to
                        // state 11, the memory unit notice.
                        gameState = 11;
                        gameClock = -1;
                        pauseTimer = -1;
                    }
                }
            }
            else if (gameState == 3)
            {
                // The loading delay counts -1, 0, 1 and up, and is held at 300; the menu accepts
                // input once it reaches 300.
                if (loadingCountDown == -1)
                {
                    loadingCountDown = 0;
                }
                else
                {
                    loadingCountDown++;
                    if (loadingCountDown > 300)
                    {
                        loadingCountDown = 300;
                    }
                }

                // Storage setup runs across Updates in three steps: with storageDeviceStatus and
                // menuStorageDeviceActive both false, setStorageDevice is called while the Guide
                // is hidden; with menuStorageDeviceActive true and no device, checkStorageResults
                // is called and a still-false storageDeviceStatus sends the player back to the
                // splash; with a device, getHighScores is called until highScoresObtained is true.
                if ((!highScores.storageDeviceStatus) && (!highScores.menuStorageDeviceActive))
                {
                    if (!Guide.IsVisible)
                    {
                        highScores.setStorageDevice();
                    }
                }
                else if ((!highScores.storageDeviceStatus) && (highScores.menuStorageDeviceActive))
                {
                    highScores.checkStorageResults();
                    if (!highScores.storageDeviceStatus)
                    {
                        gameClock = -1;
                        pauseTimer = -1;
                        gameState = 2;
                    }
                }
                else if ((highScores.storageDeviceStatus) && (!highScores.highScoresObtained))
                {
                    highScores.getHighScores();
                }

                // The menu responds once scores are obtained, the memory unit is in place and the
                // loading delay has reached 300.
                if (highScores.highScoresObtained)
                {
                    if (!highScores.memoryJacked)
                    {
                        if (loadingCountDown == 300)
                        {
                            // Down and Up move the highlight with wrap-around: Down from Quit, 9,
                            // becomes 10 and wraps to Play, 0, and Up from Play becomes -1 and
                            // wraps to Quit. Clearing menuCanPress makes a held direction move one
                            // step.
                            if (GamePad.GetState(theController).DPad.Down == ButtonState.Pressed)
                            {
                                if (menuCanPress)
                                {
                                    for (int i = 0; i < menuCurrentColor.Length; i++) { menuCurrentColor[i] = Color.Yellow; }

                                    menuOptionsCurrent++;
                                    if (menuOptionsCurrent > 9) { menuOptionsCurrent = 0; }

                                    menuCurrentColor[menuOptionsCurrent] = Color.Red;

                                    menuCanPress = false;
                                }
                            }
                            else if (GamePad.GetState(theController).DPad.Up == ButtonState.Pressed)
                            {
                                if (menuCanPress)
                                {
                                    for (int i = 0; i < menuCurrentColor.Length; i++) { menuCurrentColor[i] = Color.Yellow; }

                                    menuOptionsCurrent--;
                                    if (menuOptionsCurrent < 0) { menuOptionsCurrent = 9; }

                                    menuCurrentColor[menuOptionsCurrent] = Color.Red;

                                    menuCanPress = false;
                                }
                            }
                            else if (GamePad.GetState(theController).DPad.Down == ButtonState.Released)
                            {
                                menuCanPress = true;
                            }
                            else if (GamePad.GetState(theController).DPad.Up == ButtonState.Released)
                            {
                                menuCanPress = true;
                            }

                            // Selection takes two Updates: an A press with the latch armed records
                            // menuSelectPressed, and the option runs on a later Update when A is
                            // released and the latch re-arms.
                            if (anotherPressingButton)
                            {
                                if (GamePad.GetState(theController).Buttons.A == ButtonState.Pressed)
                                {
                                    anotherPressingButton = false;

                                    if (!menuSelectPressed) { menuSelectPressed = true; }
                                }
                            }

                            if (!anotherPressingButton)
                            {
                                if (GamePad.GetState(theController).Buttons.A == ButtonState.Released)
                                {
                                    anotherPressingButton = true;

                                    if (menuSelectPressed)
                                    {
                                        menuSelectPressed = false;

                                        // Quit leads to the purchase screen in trial mode and ends
                                        // the game otherwise.
                                        if (menuOptionsCurrent == 9) //Quit
                                        {
                                            if (Guide.IsTrialMode)
                                            {
                                                gameState = 12;
                                            }
                                            else
                                            {
                                                Exit();
                                            }
                                        }
                                        else if (menuOptionsCurrent == 0) //Play
                                        {
                                            // Normal play: the round starts with both mode flags
                                            // cleared, the new ScoreCounter reset and handed to
                                            // highScores, and pause, help and speed overlay flags
                                            // set back to their idle values.
                                            gameClock = -1;
                                            gameState = 4;
                                            pauseTimer = -1;
                                            scoreCounter.resetScore();
                                            highScores.setScoreCounter(scoreCounter);

                                            endlessPlay = false;
                                            speedPlay = false;
                                            gamePaused = false;
                                            inGameHelpReleased = true;
                                            inGameHelpOn = false;

                                            speedTriggerPulled = false;
                                        }
                                        else if (menuOptionsCurrent == 1) //How To Play
                                        {
                                            // How to Play keeps whatever page the screen was left
                                            // on; its B exit sets page 1, so a fresh visit starts
                                            // there.
                                            gameClock = -1;
                                            gameState = 10;
                                            pauseTimer = -1;
                                            menuCanPress = true;
                                            anotherPressingButton = true;
                                        }
                                        else if (menuOptionsCurrent == 2) //High Scores
                                        {
                                            gameClock = -1;
                                            gameState = 5;
                                            pauseTimer = -1;
                                            menuCanPress = true;
                                        }
                                        else if (menuOptionsCurrent == 3) //Music Volume
                                        {
                                            gameClock = -1;
                                            gameState = 7;
                                            pauseTimer = -1;
                                            menuCanPress = true;
                                            // Only the label prefix is set here; the volume
                                            // screen's Update appends the current volume as a
                                            // percentage each Update.
                                            volumeDisplay = "Music Volume: ";
                                        }
                                        else if (menuOptionsCurrent == 4) //Sfx Volume
                                        {
                                            gameClock = -1;
                                            gameState = 8;
                                            pauseTimer = -1;
                                            menuCanPress = true;
                                            // Clearing the latch lets the first A press on the
                                            // effect screen play a test sound.
                                            sfxAButtonPressed = false;
                                            volumeDisplay = "Effect Volume: ";
                                        }
                                        else if (menuOptionsCurrent == 5) //Speed Play
                                        {
                                            // Speed play uses the same gameplay branch with
                                            // speedPlay set; its clear counter starts from 0 so
                                            // the first speed step needs five clears.
                                            speedPlay = true;
                                            collisionCountSpeedPlay = 0;
                                            gameClock = -1;
                                            gameState = 4;
                                            pauseTimer = -1;
                                            menuCanPress = true;
                                            anotherPressingButton = true;
                                            scoreCounter.resetScore();
                                            highScores.setScoreCounter(scoreCounter);

                                            gamePaused = false;
                                            speedTriggerPulled = false;
                                            inGameHelpReleased = true;
                                            inGameHelpOn = false;
                                        }
                                        else if (menuOptionsCurrent == 6) //Endless Play
                                        {
                                            // Endless play uses the gameplay branch with
                                            // endlessPlay set, which turns depth overflow into a
                                            // board wipe instead of game over.
                                            endlessPlay = true;
                                            gameClock = -1;
                                            gameState = 4;
                                            pauseTimer = -1;
                                            menuCanPress = true;
                                            anotherPressingButton = true;
                                            scoreCounter.resetScore();
                                            highScores.setScoreCounter(scoreCounter);

                                            gamePaused = false;
                                            speedTriggerPulled = false;
                                            inGameHelpReleased = true;
                                            inGameHelpOn = false;
                                        }
                                        else if (menuOptionsCurrent == 7) //Reset
                                        {
                                            // The reset screen confirms with A; arming
                                            // anotherPressingButton lets the first A press count.
                                            gameClock = -1;
                                            gameState = 9;
                                            pauseTimer = -1;
                                            menuCanPress = true;
                                            anotherPressingButton = true;
                                        }
                                        else if (menuOptionsCurrent == 8) //Credits
                                        {
                                            gameClock = -1;
                                            gameState = 6;
                                            pauseTimer = -1;
                                            menuCanPress = true;
                                        }
                                    }
                                }
                            }

                            // Back on the menu returns to the splash screen on release: the press
                            // clears backButtonCanPress and the release that follows performs the
                            // return.
                            if (GamePad.GetState(theController).Buttons.Back == ButtonState.Pressed)
                            {
                                if (backButtonCanPress)
                                {
                                    backButtonCanPress = false;
                                }
                            }

                            if (GamePad.GetState(theController).Buttons.Back == ButtonState.Released)
                            {
                                if (!backButtonCanPress)
                                {
                                    backButtonCanPress = true;
                                    // theController goes back to pad One; the splash screen picks
                                    // a pad again with Start.
                                    theController = PlayerIndex.One;
                                    gameClock = -1;
                                    gameState = 2;
                                    pauseTimer = -1;
                                }
                            }

                            // In trial mode, Y on the menu opens the marketplace for the active
                            // pad when its profile is signed in to Live, and errors from that call
                            // are ignored.
                            if (Guide.IsTrialMode)
                            {
                                if (GamePad.GetState(theController).Buttons.Y == ButtonState.Pressed)
                                {
                                    if (!Guide.IsVisible)
                                    {
                                        try
                                        {
                                            if (Gamer.SignedInGamers[theController].IsSignedInToLive)
                                            {
                                                Guide.ShowMarketplace(theController);
                                            }
                                        }
                                        catch { }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // A missing memory unit after scores load moves the menu to state 11.
                        gameState = 11;
                        gameClock = -1;
                        pauseTimer = -1;
                    }
                }
            }
            else if (gameState == 4)
            {
                if (highScores != null)
                {
                    if (!highScores.memoryJacked)
                    {
                        // pauseTimer goes -1, 0, 1 up to 5 and stays there, so gameplay logic
                        // first runs on the sixth Update in this state. That gap gives Draw time
                        // to rebuild a null blocks array before Update first reads it. The first
                        // of these Updates also re-arms menuCanPress and puts the pause highlight
                        // on Continue.
                        if (pauseTimer == -1)
                        {
                            pauseTimer = 0;
                            menuCanPress = true;
                            pauseGameOption = 1;
                        }
                        else
                        {
                            pauseTimer++;
                        }

                        if (pauseTimer > 5) { pauseTimer = 5; }

                        if (pauseTimer == 5)
                        {
                            // triggerPullTimer runs through 0 to 30 and re-enables strumming each
                            // time it passes 30; it keeps running whether or not a strum was used.
                            triggerPullTimer++;
                            if (triggerPullTimer > 30)
                            {
                                canPullTrigger = true;
                                triggerPullTimer = 0;
                            }

                            if (gameOver)
                            {
                                // Speed play ends on B. If the challenger scored less than the
                                // leader, the last rotation is undone. Example: leader 100, then a
                                // round of 80 leaves oldScore 100 and newScore 80; B restores
                                // newScore to 100 so the next game-over rotation makes 100 the
                                // leader again.
                                if (speedPlay)
                                {
                                    if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed)
                                    {
                                        if (newScore < oldScore)
                                        {
                                            newScore = oldScore;
                                            oldScore = tempScore;
                                            tempScore = 0;
                                        }

                                        // Ending a round drops the rock and board, clears both
                                        // mode flags, resets the pause highlight, and calls
                                        // base.Initialize so LoadContent rebuilds the gauges,
                                        // score counter and map for the next round.
                                        playerDone = false;
                                        rock = null;
                                        blocks = null;
                                        gameState = 3;
                                        gameClock = -1;
                                        pauseTimer = -1;
                                        pauseGameOption = 1;
                                        speedPlay = false;
                                        endlessPlay = false;

                                        for (int i = 0; i < pauseCurrentColor.Length; i++) { pauseCurrentColor[i] = Color.Yellow; }
                                        pauseCurrentColor[pauseGameOption - 1] = Color.Red;

                                        gameOver = false;
                                        base.Initialize();
                                    }
                                }

                                // Endless play can end only through the pause menu's Quit, which
                                // sets gameOver; B then returns to the menu in the same way as
                                // speed play.
                                if (endlessPlay)
                                {
                                    if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed)
                                    {
                                        playerDone = false;
                                        rock = null;
                                        blocks = null;
                                        gameState = 3;
                                        gameClock = -1;
                                        pauseTimer = -1;
                                        pauseGameOption = 1;
                                        speedPlay = false;
                                        endlessPlay = false;

                                        for (int i = 0; i < pauseCurrentColor.Length; i++) { pauseCurrentColor[i] = Color.Yellow; }
                                        pauseCurrentColor[pauseGameOption - 1] = Color.Red;

                                        gameOver = false;
                                        base.Initialize();
                                    }
                                }

                                // For normal and speed play the first A press after game over
                                // marks playerDone and clears menuCanPress; a second A press then
                                // commits the end of the round.
                                if (!endlessPlay)
                                {
                                    if (!playerDone)
                                    {
                                        if (GamePad.GetState(theController).Buttons.A == ButtonState.Pressed)
                                        {
                                            playerDone = true;
                                            menuCanPress = false;
                                        }
                                    }
                                    else
                                    {
                                        // The first A press cleared menuCanPress. It is set again
                                        // when A is released, so the commit needs a new press.
                                        if (GamePad.GetState(theController).Buttons.A == ButtonState.Released) { menuCanPress = true; }
                                        if (menuCanPress)
                                        {
                                            if (GamePad.GetState(theController).Buttons.A == ButtonState.Pressed)
                                            {
                                                // Normal play saves the score before leaving; speed
                                                // play moves on to the high-score screen without
                                                // saving.
                                                if (!speedPlay)
                                                {
                                                    highScores.saveHighScores();
                                                }

                                                // The round ends on the high-score screen, state 5,
                                                // whose B button returns to the menu and reloads
                                                // content again.
                                                playerDone = false;
                                                rock = null;
                                                blocks = null;
                                                gameState = 3;
                                                gameClock = -1;
                                                gameState = 5;
                                                pauseTimer = -1;
                                                pauseGameOption = 1;
                                                speedPlay = false;
                                                endlessPlay = false;

                                                for (int i = 0; i < pauseCurrentColor.Length; i++) { pauseCurrentColor[i] = Color.Yellow; }
                                                pauseCurrentColor[pauseGameOption - 1] = Color.Red;

                                                gameOver = false;
                                                base.Initialize();
                                            }
                                        }
                                    }
                                }



                            }

                            if (!gameOver)
                            {
                                // The in-game help toggle is only active while strings 0 to 3 are
                                // dark. Back is not a string button, so this stops help from
                                // opening during a held chord.
                                if(!guitarStrings.isLit[0] && !(guitarStrings.isLit[1]) && !(guitarStrings.isLit[2]) && !(guitarStrings.isLit[3]))
                                {
                                    // The four steps of the help toggle: closed and re-armed, a
                                    // Back press opens it; open and not re-armed, the release
                                    // re-arms it and the overlay is drawn; open and re-armed, a
                                    // press closes it; closed and not re-armed, the release
                                    // re-arms it. Rocks move only in the first step.
                                    if (!inGameHelpOn && inGameHelpReleased)
                                    {
                                        if (GamePad.GetState(theController).Buttons.Back == ButtonState.Pressed)
                                        {
                                            inGameHelpOn = true;
                                            inGameHelpReleased = false;
                                        }
                                    }
                                    else if(inGameHelpOn && !inGameHelpReleased)
                                    {
                                        if(GamePad.GetState(theController).Buttons.Back == ButtonState.Released)
                                        {
                                            inGameHelpReleased = true;
                                        }
                                    }
                                    else if(inGameHelpOn && inGameHelpReleased)
                                    {
                                        if(GamePad.GetState(theController).Buttons.Back == ButtonState.Pressed)
                                        {
                                            inGameHelpOn = false;
                                            inGameHelpReleased = false;
                                        }
                                    }
                                    else if(!inGameHelpOn && !inGameHelpReleased)
                                    {
                                        if(GamePad.GetState(theController).Buttons.Back == ButtonState.Released)
                                        {
                                            inGameHelpReleased = true;
                                        }
                                    }
                                }

                                if (speedPlay)
                                {
                                    // In speed play, any clear below top speed wipes the whole
                                    // board. The blocks array is replaced by an empty one, and
                                    // gameMap resets every row floor.
                                    if(collisionSpeedPlay)
                                    {
                                        if(speedGauge.currentSpeed < 10)
                                        {
                                            blocks = new Block[77];
                                            gameMap = new GameMap();
                                            collisionSpeedPlay = false;
                                        }
                                        
                                    }

                                    // A current speed below 5 is raised to 5 and applied at once,
                                    // so speed play runs between 5 and 10.
                                    if(speedGauge.currentSpeed < 5)
                                    {
                                        speedGauge.setSpeed(5);
                                        speedGauge.initiateSpeedChange();
                                    }

                                    // The count passes 4 on the fifth clear, is zeroed, and the
                                    // speed goes up by one, for example from 6 to 7, capped at 10.
                                    // At 10 clears no longer add to the count because they take
                                    // the normal removal path instead.
                                    if (collisionCountSpeedPlay > 4)
                                    {
                                        collisionCountSpeedPlay = 0;
                                        int tempSpeed = speedGauge.currentSpeed + 1;
                                        if (tempSpeed > 10)
                                        {
                                            tempSpeed = 10;
                                        }
                                        speedGauge.setSpeed(tempSpeed);
                                        speedGauge.initiateSpeedChange();
                                    }
                                }

                                // Pause opens on Right Shoulder or Start. gamePausedPressed stops
                                // a held button from reopening the menu every frame. It clears
                                // when both buttons are released.
                                if (!gamePausedPressed)
                                {
                                    if (GamePad.GetState(theController).Buttons.RightShoulder == ButtonState.Pressed ||
                                        GamePad.GetState(theController).Buttons.Start == ButtonState.Pressed)
                                    {
                                        gamePausedMenu = true;
                                        anotherPressingButton = true;
                                        gamePausedPressed = true;
                                    }
                                }
                                else
                                {
                                    if (GamePad.GetState(theController).Buttons.RightShoulder == ButtonState.Released &&
                                        GamePad.GetState(theController).Buttons.Start == ButtonState.Released)
                                    {
                                        gamePausedPressed = false;
                                    }
                                }

                                // While the pause menu is open, A acts on the highlighted entry
                                // and closes the menu; Continue, option 1, just closes it.
                                if (gamePausedMenu)
                                {
                                    if (!gamePausedSelect)
                                    {
                                        if (GamePad.GetState(theController).Buttons.A == ButtonState.Pressed)
                                        {
                                            gamePausedMenu = false;
                                            gamePausedSelect = true;

                                            // Quit depends on the mode: normal play goes to the
                                            // high-score screen without saving, while endless and
                                            // speed play set gameOver and wait for the game-over
                                            // buttons.
                                            if (pauseGameOption == 3)
                                            {
                                                if (!endlessPlay)
                                                {
                                                    if (!speedPlay)
                                                    {
                                                        gameState = 5;
                                                        gameClock = -1;
                                                        pauseTimer = -1;
                                                        anotherPressingButton = true;
                                                        // menuCanPress is cleared so the high-score screen
                                                        // waits for B to be released before B can leave it.
                                                        menuCanPress = false;
                                                    }
                                                }

                                                if (endlessPlay)
                                                {
                                                    gameOver = true;
                                                }

                                                // The results panel rotation: tempScore keeps the
                                                // old leader, the previous challenger becomes the
                                                // leader, and this round's score becomes the
                                                // challenger.
                                                if(speedPlay)
                                                {
                                                    gameOver = true;
                                                    tempScore = oldScore;
                                                    oldScore = newScore;
                                                    newScore = scoreCounter.getScore();
                                                }
                                            }
                                            else if (pauseGameOption == 2)
                                            {
                                                // Record Score and Quit acts in normal play alone:
                                                // it saves the scores and goes to the high-score
                                                // screen.
                                                if (!endlessPlay)
                                                {
                                                    if (!speedPlay)
                                                    {
                                                        highScores.saveHighScores();
                                                        gameState = 5;
                                                        gameClock = -1;
                                                        pauseTimer = -1;
                                                        anotherPressingButton = true;
                                                        menuCanPress = false;
                                                    }
                                                }
                                            }
                                        }

                                        // DPad steps the highlight with wrap-around and skips
                                        // option 2 in endless and speed play. Example in speed
                                        // play: Down from 1 gives 2, which is moved on to 3, and
                                        // Down from 3 gives 4, which wraps to 1.
                                        if (anotherPressingButton)
                                        {
                                            if (GamePad.GetState(theController).DPad.Up == ButtonState.Pressed)
                                            {
                                                anotherPressingButton = false;
                                                pauseGameOption--;
                                                // Up from Continue, 1, gives 0 and wraps to Quit, 3;
                                                // from 3, Up lands on 2, which endless and speed
                                                // play move on to 1.
                                                if (pauseGameOption == 0) { pauseGameOption = 3; }
                                                if (pauseGameOption == 2)
                                                {
                                                    if(speedPlay)
                                                    {
                                                        pauseGameOption = 1;
                                                    }
                                                    if(endlessPlay)
                                                    {
                                                        pauseGameOption = 1;
                                                    }
                                                }
                                                for (int i = 0; i < pauseCurrentColor.Length; i++) { pauseCurrentColor[i] = Color.Yellow; }
                                                pauseCurrentColor[pauseGameOption - 1] = Color.Red;
                                            }

                                            if (GamePad.GetState(theController).DPad.Down == ButtonState.Pressed)
                                            {
                                                anotherPressingButton = false;
                                                pauseGameOption++;
                                                if (pauseGameOption == 4) { pauseGameOption = 1; }
                                                if (pauseGameOption == 2)
                                                {
                                                    if (endlessPlay)
                                                    {
                                                        pauseGameOption = 3;
                                                    }
                                                    if (speedPlay)
                                                    {
                                                        pauseGameOption = 3;
                                                    }
                                                }
                                                for (int i = 0; i < pauseCurrentColor.Length; i++) { pauseCurrentColor[i] = Color.Yellow; }
                                                pauseCurrentColor[pauseGameOption - 1] = Color.Red;
                                            }
                                        }
                                        else
                                        {
                                            // The DPad latch re-arms once both Up and Down are
                                            // released.
                                            if (GamePad.GetState(theController).DPad.Up == ButtonState.Released && GamePad.GetState(theController).DPad.Down == ButtonState.Released) { anotherPressingButton = true; }

                                        }
                                    }
                                    else
                                    {
                                        // Reached when the menu is reopened after an earlier
                                        // choice; the menu stays inert until Start and Right
                                        // Shoulder are both up.
                                        if (GamePad.GetState(theController).Buttons.RightShoulder == ButtonState.Released &&
                                        GamePad.GetState(theController).Buttons.Start == ButtonState.Released)
                                        {
                                            gamePausedSelect = false;
                                        }
                                    }
                                }

                                // The speed gauge animator is started whenever it is not live,
                                // with its wait counter reset to -1 at that moment.
                                if (!speedGauge.isAnimatorLive())
                                {
                                    speedGaugePause = -1;
                                    speedGauge.startAnimator();
                                }
                                else
                                {
                                    if (speedGaugePause == -1)
                                    {
                                        speedGaugePause = 0;
                                    }
                                    else
                                    {
                                        speedGaugePause++;
                                    }

                                    // Stepping begins once the counter passes 80, about 82 Updates
                                    // after the start, and then the animator advances one frame
                                    // per Update until it reports isOver.
                                    if(speedGaugePause > 80)
                                    {
                                        Animator animator = speedGauge.getAnimator();
                                        if (!animator.isOver())
                                        {
                                            animator.advance();
                                        }
                                    }
                                }

                                // The speed overlay opens on a fully pulled right trigger, where
                                // Triggers.Right equals exactly 1, or on Left Shoulder. Speed play
                                // does not open it, since the speed there is set by the rules
                                // above.
                                if (!gamePaused && !speedTriggerPulled)
                                {
                                    if (!speedPlay)
                                    {
                                        if (GamePad.GetState(theController).Triggers.Right == 1 || GamePad.GetState(theController).Buttons.LeftShoulder == ButtonState.Pressed)
                                        {
                                            speedTriggerPulled = true;
                                            gamePaused = true;

                                            speedGauge.setDisplayMessage(true);
                                        }
                                    }
                                }
                                else if (gamePaused && speedTriggerPulled)
                                {
                                    // A or B leaves the selection step; the third branch below
                                    // then resumes play on an A or B press, so a button held
                                    // across both Updates applies the chosen speed on the next
                                    // Update.
                                    if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed ||
                                        GamePad.GetState(theController).Buttons.A == ButtonState.Pressed)
                                    {
                                        speedTriggerPulled = false;
                                    }

                                    // Up raises the proposed speed by one with wrap-around: 10
                                    // becomes 1 in normal play, and 4 becomes 1 in endless play,
                                    // which stays within 1 to 4.
                                    if (GamePad.GetState(theController).DPad.Up == ButtonState.Pressed)
                                    {
                                        if (!speedPulledUp && !speedPulledDown)
                                        {
                                            speedPulledUp = true;

                                            int testSpeed = speedGauge.proposedSpeed;

                                            testSpeed++;
                                            if (endlessPlay)
                                            {
                                                if (testSpeed > 4)
                                                {
                                                    testSpeed = 1;
                                                }
                                            }
                                            if (testSpeed > 10)
                                            {
                                                testSpeed = 1;
                                            }

                                            speedGauge.setSpeed(testSpeed);
                                        }
                                    }
                                    else if (GamePad.GetState(theController).DPad.Up == ButtonState.Released)
                                    {
                                        if (speedPulledUp)
                                        {
                                            speedPulledUp = false;
                                        }
                                    }

                                    // Down lowers the proposed speed with wrap-around: 1 becomes
                                    // 10 in normal play and 4 in endless play.
                                    if (GamePad.GetState(theController).DPad.Down == ButtonState.Pressed)
                                    {
                                        if (!speedPulledUp && !speedPulledDown)
                                        {
                                            speedPulledDown = true;

                                            int testSpeed = speedGauge.proposedSpeed;

                                            testSpeed--;
                                            if (endlessPlay)
                                            {
                                                if (testSpeed < 1)
                                                {
                                                    testSpeed = 4;
                                                }
                                            }
                                            if (testSpeed < 1)
                                            {
                                                testSpeed = 10;
                                            }

                                            speedGauge.setSpeed(testSpeed);
                                        }
                                    }
                                    else if (GamePad.GetState(theController).DPad.Down == ButtonState.Released)
                                    {
                                        if (speedPulledDown)
                                        {
                                            speedPulledDown = false;
                                        }
                                    }
                                }
                                else if (gamePaused && !speedTriggerPulled)
                                {
                                    // Resuming hides the overlay, clears gamePaused and applies
                                    // the proposed speed through initiateSpeedChange.
                                    if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed ||
                                        GamePad.GetState(theController).Buttons.A == ButtonState.Pressed)
                                    {
                                        speedGauge.setDisplayMessage(false);
                                        gamePaused = false;
                                        speedGauge.initiateSpeedChange();
                                    }
                                }

                                // Links are made lazily: each object reports whether it holds its
                                // partner, and a missing one is set here. After base.Initialize
                                // rebuilds these objects their links start empty and are restored
                                // on the first gameplay Update that reaches these checks.
                                if (!hitsAndMisses.speedGaugeStatus())
                                {
                                    hitsAndMisses.setSpeedGauge(speedGauge);
                                }

                                if (!shapeGauge.speedGaugeStatus())
                                {
                                    shapeGauge.setSpeedGauge(speedGauge);
                                }

                                if (!colorGauge.speedGaugeStatus())
                                {
                                    colorGauge.setSpeedGauge(speedGauge);
                                }

                                if (!totalMultiplier.shapeGaugeStatus)
                                {
                                    totalMultiplier.setShapeGauge(shapeGauge);
                                }

                                if (!totalMultiplier.colorGaugeStatus)
                                {
                                    totalMultiplier.setColorGauge(colorGauge);
                                }

                                if (!totalMultiplier.speedGaugeStatus)
                                {
                                    totalMultiplier.setSpeedGauge(speedGauge);
                                }

                                if (!totalMultiplier.hitsGaugeStatus)
                                {
                                    totalMultiplier.setHitsAndMisses(hitsAndMisses);
                                }

                                if (!placeHolder.totalMultStatus)
                                {
                                    placeHolder.setTotalMultiplier(totalMultiplier);
                                }
                                else
                                {
                                    // Once the place holder is linked, its frame count is advanced
                                    // on every Update in which it asks for it through
                                    // invokeFrameCount.
                                    if (placeHolder.invokeFrameCount)
                                    {
                                        placeHolder.advanceFrameCount();
                                    }
                                }

                                if (!scoreCounter.placeHolderStatus)
                                {
                                    scoreCounter.setPlaceHolder(placeHolder);
                                }

                                if (!highScores.scoreCounterStatus)
                                {
                                    highScores.setScoreCounter(scoreCounter);
                                }

                                if (!levelArea.scoreCounterStatus)
                                {
                                    levelArea.setScoreCounter(scoreCounter);
                                }

                                // Rocks spawn and move only with both overlays closed, the Guide
                                // hidden and help in its closed, re-armed step.
                                if ((!gamePaused) && (!gamePausedMenu) && (!Guide.IsVisible) && (!inGameHelpOn) && inGameHelpReleased)
                                {
                                    // The first Rock is created with the shared Random; afterwards
                                    // the same object is revived instead of replaced.
                                    if (rock == null)
                                    {
                                        rock = new Rock(randomNumberGenerator);
                                    }
                                    else
                                    {
                                        if (!rock.isAlive)
                                        {
                                            // Next(n) returns 0 to n-1, so the new row is 1 to 11,
                                            // the color 1 to 4 and the shape 1 to 6.
                                            int randomRow = randomNumberGenerator.Next(11) + 1;
                                            int randomColor = randomNumberGenerator.Next(4) + 1;
                                            int randomShape = randomNumberGenerator.Next(6) + 1;
                                            rock.reviveRock();
                                            rock.setRow(randomRow);
                                            rock.setColorAndShape(randomColor, randomShape);
                                        }
                                        else
                                        {
                                            if (rock.isAlive)
                                            {
                                                if (rock.moving)
                                                {
                                                    // A moving rock advances toward its row's bottom
                                                    // value at the current gauge speed; when it stops
                                                    // moving the landing below is handled on a later
                                                    // Update.
                                                    rock.advance(gameMap.bottom[rock.row], speedGauge.currentSpeed);
                                                }
                                                else
                                                {
                                                    // The landing sound goes through the shared pool,
                                                    // and InstancePlayLimitException from the audio
                                                    // system is caught so hitting the instance limit
                                                    // only loses the sound.
                                                    try
                                                    {
                                                        int i;
                                                        for (i = 0; i < soundEffectInstances.Length; i++)
                                                        {
                                                            if (soundEffectInstances[i] == null)
                                                            {
                                                                soundEffectInstances[i] = rockGraphics.soundEffects[1].CreateInstance();
                                                                soundEffectInstances[i].Play();
                                                                break;
                                                            }
                                                        }
                                                        if (i == soundEffectInstances.Length)
                                                        {
                                                            for (i = 0; i < soundEffectInstances.Length; i++)
                                                            {
                                                                soundEffectInstances[i].Dispose();
                                                            }
                                                            soundEffectInstances = new SoundEffectInstance[16];
                                                            soundEffectInstances[0] = rockGraphics.soundEffects[1].CreateInstance();
                                                            soundEffectInstances[0].Play();
                                                        }
                                                    }
                                                    catch (InstancePlayLimitException)
                                                    {
                                                    }

                                                    // The scan stops at the first null slot. For
                                                    // example, with slots 0 to 4 filled except slot 2,
                                                    // which a clear emptied, blockSize is 2 and the new
                                                    // block reuses that slot.
                                                    int blockSize = 0;

                                                    foreach (Block block in blocks)
                                                    {
                                                        if (block == null)
                                                        {
                                                            break;
                                                        }

                                                        blockSize++;
                                                    }

                                                    // The block copies the rock's row, bottom, color,
                                                    // shape, rectangle and graphic, and the row's bottom
                                                    // value drops by 30 so the next rock in that row
                                                    // stops at the new value.
                                                    blocks[blockSize] = new Block(rock.row, rock.bottom, rock.color, rock.shape, rock.dimensions, rock.graphicId);
                                                    gameMap.setBottom(rock.row, gameMap.bottom[rock.row] - 30);

                                                    if (blocks[blockSize].detectCollision(blocks))
                                                    {

                                                        // A clear that also matches shape scores 50 and
                                                        // notifies both the shape and color gauges; a
                                                        // color-only clear scores 5 and notifies the color
                                                        // gauge.
                                                        if (blocks[blockSize].shapeDestruct)
                                                        {
                                                            if (speedPlay)
                                                            {
                                                                collisionSpeedPlay = true;
                                                            }

                                                            shapeGauge.setCollision();
                                                            colorGauge.setCollision();
                                                            placeHolder.scorePt(50);

                                                            try
                                                            {
                                                                int i;
                                                                for (i = 0; i < soundEffectInstances.Length; i++)
                                                                {
                                                                    if (soundEffectInstances[i] == null)
                                                                    {
                                                                        soundEffectInstances[i] = scoreCounter.soundEffects[2].CreateInstance();
                                                                        soundEffectInstances[i].Play();
                                                                        break;
                                                                    }
                                                                }
                                                                if (i == soundEffectInstances.Length)
                                                                {
                                                                    for (i = 0; i < soundEffectInstances.Length; i++)
                                                                    {
                                                                        soundEffectInstances[i].Dispose();
                                                                    }
                                                                    soundEffectInstances = new SoundEffectInstance[16];
                                                                    soundEffectInstances[0] = scoreCounter.soundEffects[2].CreateInstance();
                                                                    soundEffectInstances[0].Play();
                                                                }
                                                            }
                                                            catch (InstancePlayLimitException)
                                                            {
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (speedPlay)
                                                            {
                                                                collisionSpeedPlay = true;
                                                            }

                                                            colorGauge.setCollision();
                                                            placeHolder.scorePt(5);

                                                            try
                                                            {
                                                                int i;
                                                                for (i = 0; i < soundEffectInstances.Length; i++)
                                                                {
                                                                    if (soundEffectInstances[i] == null)
                                                                    {
                                                                        soundEffectInstances[i] = scoreCounter.soundEffects[1].CreateInstance();
                                                                        soundEffectInstances[i].Play();
                                                                        break;
                                                                    }
                                                                }
                                                                if (i == soundEffectInstances.Length)
                                                                {
                                                                    for (i = 0; i < soundEffectInstances.Length; i++)
                                                                    {
                                                                        soundEffectInstances[i].Dispose();
                                                                    }
                                                                    soundEffectInstances = new SoundEffectInstance[16];
                                                                    soundEffectInstances[0] = scoreCounter.soundEffects[1].CreateInstance();
                                                                    soundEffectInstances[0].Play();
                                                                }
                                                            }
                                                            catch (InstancePlayLimitException)
                                                            {
                                                            }
                                                        }

                                                        // Outside speed play the landed block is removed and
                                                        // the row's bottom value gains 60, a net change of
                                                        // +30 from its value before the landing.
                                                        if (!speedPlay)
                                                        {
                                                            gameMap.setBottom(blocks[blockSize].row, gameMap.bottom[blocks[blockSize].row] + 60);
                                                            blocks[blockSize] = null;

                                                            hitsAndMisses.setHitSuccess(true);
                                                        }
                                                        else
                                                        {
                                                            // In speed play below top speed the block stays and
                                                            // the clear is counted, because the board wipe on
                                                            // the next Update removes it; at speed 10 the block
                                                            // is removed as in normal play.
                                                            if(speedGauge.currentSpeed < 10)
                                                            {
                                                                collisionCountSpeedPlay++;
                                                                hitsAndMisses.setHitSuccess(true);
                                                            }
                                                            else
                                                            {
                                                                gameMap.setBottom(blocks[blockSize].row, gameMap.bottom[blocks[blockSize].row] + 60);
                                                                blocks[blockSize] = null;

                                                                hitsAndMisses.setHitSuccess(true);
                                                            }
                                                        }

                                                    }
                                                    else
                                                    {
                                                        // A landing without a match counts as a miss and is
                                                        // passed to the easter egg tracker with the block's
                                                        // shape and color and the game time.
                                                        easterEggs.depositEgg(blocks[blockSize].shape, blocks[blockSize].color, gameTime);

                                                        hitsAndMisses.setHitSuccess(false);

                                                        // Past the miss limit in the warning zone, a further
                                                        // miss resets both the color and shape gauges.
                                                        if (hitsAndMisses.warningZone)
                                                        {
                                                            if (hitsAndMisses.totalMisses > hitsAndMisses.maxMisses)
                                                            {
                                                                colorGauge.reset();
                                                                shapeGauge.reset();
                                                            }
                                                        }
                                                    }

                                                    // A block that stays on the board is checked against
                                                    // the depth limit: past column 5 for non-blue blocks
                                                    // and past column 6 for blue ones. Normal and speed
                                                    // play end the game with its sound, and endless play
                                                    // wipes the board and continues.
                                                    if (blocks[blockSize] != null)
                                                    {
                                                        if (blocks[blockSize].color != Color.Blue)
                                                        {
                                                            if (blocks[blockSize].column > 5)
                                                            {
                                                                if (!endlessPlay)
                                                                {
                                                                    gameOver = true;

                                                                    if (speedPlay)
                                                                    {
                                                                        tempScore = oldScore;
                                                                        oldScore = newScore;
                                                                        newScore = scoreCounter.getScore();
                                                                    }

                                                                    try
                                                                    {
                                                                        int i;
                                                                        for (i = 0; i < soundEffectInstances.Length; i++)
                                                                        {
                                                                            if (soundEffectInstances[i] == null)
                                                                            {
                                                                                soundEffectInstances[i] = gameOverMessage.soundEffect.CreateInstance();
                                                                                soundEffectInstances[i].Play();
                                                                                break;
                                                                            }
                                                                        }
                                                                        if (i == soundEffectInstances.Length)
                                                                        {
                                                                            for (i = 0; i < soundEffectInstances.Length; i++)
                                                                            {
                                                                                soundEffectInstances[i].Dispose();
                                                                            }
                                                                            soundEffectInstances = new SoundEffectInstance[16];
                                                                            soundEffectInstances[0] = gameOverMessage.soundEffect.CreateInstance();
                                                                            soundEffectInstances[0].Play();
                                                                        }
                                                                    }
                                                                    catch (InstancePlayLimitException)
                                                                    {
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    blocks = new Block[77];
                                                                    gameMap = new GameMap();
                                                                }
                                                            }
                                                        }
                                                        else
                                                        {
                                                            if (blocks[blockSize].column > 6)
                                                            {
                                                                if (!endlessPlay)
                                                                {
                                                                    gameOver = true;

                                                                    if (speedPlay)
                                                                    {
                                                                        tempScore = oldScore;
                                                                        oldScore = newScore;
                                                                        newScore = scoreCounter.getScore();
                                                                    }

                                                                    try
                                                                    {
                                                                        int i;
                                                                        for (i = 0; i < soundEffectInstances.Length; i++)
                                                                        {
                                                                            if (soundEffectInstances[i] == null)
                                                                            {
                                                                                soundEffectInstances[i] = gameOverMessage.soundEffect.CreateInstance();
                                                                                soundEffectInstances[i].Play();
                                                                                break;
                                                                            }
                                                                        }
                                                                        if (i == soundEffectInstances.Length)
                                                                        {
                                                                            for (i = 0; i < soundEffectInstances.Length; i++)
                                                                            {
                                                                                soundEffectInstances[i].Dispose();
                                                                            }
                                                                            soundEffectInstances = new SoundEffectInstance[16];
                                                                            soundEffectInstances[0] = gameOverMessage.soundEffect.CreateInstance();
                                                                            soundEffectInstances[0].Play();
                                                                        }
                                                                    }
                                                                    catch (InstancePlayLimitException)
                                                                    {
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    blocks = new Block[77];
                                                                    gameMap = new GameMap();
                                                                }
                                                            }
                                                        }
                                                    }

                                                    // The rock is killed after its landing, so the next
                                                    // Update revives it in a new random row.
                                                    rock.killRock();
                                                }
                                            }
                                        }
                                    }
                                }

                                // Strings follow X, Y, B and A as strings 0 to 3; a string lights
                                // only while all four are dark, and releasing its button darkens
                                // it.
                                if (!gamePaused)
                                {
                                    if (GamePad.GetState(theController).Buttons.X == ButtonState.Pressed)
                                    {
                                        // The checks run X, Y, B, A in order, so when X and A are
                                        // pressed in the same Update string 0 lights and the A
                                        // check then finds it lit and does nothing.
                                        if (!guitarStrings.isLit[0] && !guitarStrings.isLit[1] && !guitarStrings.isLit[2] && !guitarStrings.isLit[3])
                                        {
                                            guitarStrings.setLit(0);
                                        }
                                    }
                                    else if (GamePad.GetState(theController).Buttons.X == ButtonState.Released)
                                    {
                                        guitarStrings.setDark(0);
                                    }

                                    if (GamePad.GetState(theController).Buttons.Y == ButtonState.Pressed)
                                    {
                                        if (!guitarStrings.isLit[0] && !guitarStrings.isLit[1] && !guitarStrings.isLit[2] && !guitarStrings.isLit[3])
                                        {
                                            guitarStrings.setLit(1);
                                        }
                                    }
                                    else if (GamePad.GetState(theController).Buttons.Y == ButtonState.Released)
                                    {
                                        guitarStrings.setDark(1);
                                    }

                                    if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed)
                                    {
                                        if (!guitarStrings.isLit[0] && !guitarStrings.isLit[1] && !guitarStrings.isLit[2] && !guitarStrings.isLit[3])
                                        {
                                            guitarStrings.setLit(2);
                                        }
                                    }
                                    else if (GamePad.GetState(theController).Buttons.B == ButtonState.Released)
                                    {
                                        guitarStrings.setDark(2);
                                    }

                                    if (GamePad.GetState(theController).Buttons.A == ButtonState.Pressed)
                                    {
                                        if (!guitarStrings.isLit[0] && !guitarStrings.isLit[1] && !guitarStrings.isLit[2] && !guitarStrings.isLit[3])
                                        {
                                            guitarStrings.setLit(3);
                                        }
                                    }
                                    else if (GamePad.GetState(theController).Buttons.A == ButtonState.Released)
                                    {
                                        guitarStrings.setDark(3);
                                    }

                                    // A strum is a fully pulled left trigger or DPad Up or Down,
                                    // accepted while canPullTrigger is set.
                                    if (GamePad.GetState(theController).Triggers.Left == 1 || GamePad.GetState(theController).DPad.Up == ButtonState.Pressed || GamePad.GetState(theController).DPad.Down == ButtonState.Pressed)
                                    {
                                        if (canPullTrigger)
                                        {
                                            // The strum is spent even when nothing is hit, so the
                                            // next one waits for the triggerPullTimer cycle.
                                            canPullTrigger = false;
                                            if (rock != null)
                                            {
                                                // The lit string picks the strum color: 0 blue, 1
                                                // yellow, 2 red, 3 green; with no string lit,
                                                // colorChoice stays -1 and the strum does nothing.
                                                int colorChoice = -1;
                                                Color tempColor = Color.White;
                                                if (guitarStrings.isLit[0])
                                                {
                                                    colorChoice = 0;
                                                    tempColor = Color.Blue;
                                                }
                                                if (guitarStrings.isLit[1])
                                                {
                                                    colorChoice = 1;
                                                    tempColor = Color.Yellow;
                                                }
                                                if (guitarStrings.isLit[2])
                                                {
                                                    colorChoice = 2;
                                                    tempColor = Color.Red;
                                                }
                                                if (guitarStrings.isLit[3])
                                                {
                                                    colorChoice = 3;
                                                    tempColor = Color.Green;
                                                }

                                                if (colorChoice != -1)
                                                {
                                                    // With the blue string the first blue block in
                                                    // column 6 is removed. counter ends as that block's
                                                    // slot index because the loop breaks before counting
                                                    // the match.
                                                    if (tempColor == Color.Blue)
                                                    {
                                                        int counter = 0;
                                                        bool blockExists = false;
                                                        foreach (Block block in blocks)
                                                        {
                                                            if (block != null)
                                                            {
                                                                if (block.color == tempColor || block.color == Color.Blue)
                                                                {
                                                                    if (block.column == 6)
                                                                    {
                                                                        blockExists = true;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            counter++;
                                                        }

                                                        if (blockExists)
                                                        {
                                                            try
                                                            {
                                                                int i;
                                                                for (i = 0; i < soundEffectInstances.Length; i++)
                                                                {
                                                                    if (soundEffectInstances[i] == null)
                                                                    {
                                                                        soundEffectInstances[i] = rockGraphics.soundEffects[2].CreateInstance();
                                                                        soundEffectInstances[i].Play();
                                                                        break;
                                                                    }
                                                                }
                                                                if (i == soundEffectInstances.Length)
                                                                {
                                                                    for (i = 0; i < soundEffectInstances.Length; i++)
                                                                    {
                                                                        soundEffectInstances[i].Dispose();
                                                                    }
                                                                    soundEffectInstances = new SoundEffectInstance[16];
                                                                    soundEffectInstances[0] = rockGraphics.soundEffects[2].CreateInstance();
                                                                    soundEffectInstances[0].Play();
                                                                }
                                                            }
                                                            catch (InstancePlayLimitException)
                                                            {
                                                            }

                                                            // Removing the block adds 30 back to its row's
                                                            // bottom value, records a hit and scores one point.
                                                            gameMap.setBottom(blocks[counter].row, gameMap.bottom[blocks[counter].row] + 30);

                                                            blocks[counter] = null;
                                                            hitsAndMisses.setHitSuccess(true);
                                                            placeHolder.scorePt(1);
                                                        }
                                                    }
                                                    // The rock is hit when its color matches the string
                                                    // and the Y of its rectangle centre lies within that
                                                    // string's kzhigh to kzlow range, inclusive; for
                                                    // example with 200 and 260, a centre at 230 hits and
                                                    // 270 misses.
                                                    if (rock.color == tempColor)
                                                    {
                                                        Point alignment = rock.dimensions.Center;
                                                        int yAlignment = alignment.Y;
                                                        if (yAlignment >= guitarStrings.kzhigh[colorChoice] && yAlignment <= guitarStrings.kzlow[colorChoice])
                                                        {
                                                            try
                                                            {
                                                                int i;
                                                                for (i = 0; i < soundEffectInstances.Length; i++)
                                                                {
                                                                    if (soundEffectInstances[i] == null)
                                                                    {
                                                                        soundEffectInstances[i] = rockGraphics.soundEffects[2].CreateInstance();
                                                                        soundEffectInstances[i].Play();
                                                                        break;
                                                                    }
                                                                }
                                                                if (i == soundEffectInstances.Length)
                                                                {
                                                                    for (i = 0; i < soundEffectInstances.Length; i++)
                                                                    {
                                                                        soundEffectInstances[i].Dispose();
                                                                    }
                                                                    soundEffectInstances = new SoundEffectInstance[16];
                                                                    soundEffectInstances[0] = rockGraphics.soundEffects[2].CreateInstance();
                                                                    soundEffectInstances[0].Play();
                                                                }
                                                            }
                                                            catch (InstancePlayLimitException)
                                                            {
                                                            }

                                                            rock.killRock();
                                                            hitsAndMisses.setHitSuccess(true);
                                                            placeHolder.scorePt(1);
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }

                                // Each egg flag applies its change once to the current board and
                                // then calls its Finish method; setShape receives the argument
                                // pairs exactly as written here.
                                if (easterEggs.egg2)
                                {
                                    for (int i = 0; i < blocks.Length; i++)
                                    {
                                        if (blocks[i] != null)
                                        {
                                            blocks[i].setShape(4, 4);
                                        }
                                    }

                                    easterEggs.egg2Finish();
                                }
                                if (easterEggs.egg3)
                                {
                                    for (int i = 0; i < blocks.Length; i++)
                                    {
                                        // A random shape is drawn for every slot, empty ones
                                        // included, before the null check.
                                        int shapeBlending = randomNumberGenerator.Next(6) + 1;

                                        if (blocks[i] != null)
                                        {
                                            blocks[i].setShape(2, shapeBlending);
                                        }
                                    }

                                    easterEggs.egg3Finish();
                                }
                                if (easterEggs.egg4)
                                {
                                    for (int i = 0; i < blocks.Length; i++)
                                    {
                                        if (blocks[i] != null)
                                        {
                                            blocks[i].setShape(2, 5);
                                        }
                                    }

                                    easterEggs.egg4Finish();
                                }
                                if (easterEggs.egg5)
                                {
                                    for (int i = 0; i < blocks.Length; i++)
                                    {
                                        int shapeBlending = randomNumberGenerator.Next(6) + 1;

                                        if (blocks[i] != null)
                                        {
                                            blocks[i].setShape(4, shapeBlending);
                                        }
                                    }

                                    easterEggs.egg5Finish();
                                }
                                // Egg 7 drops the whole board, resets the map, and awards its
                                // score through the score counter's achievement handler; Draw
                                // rebuilds the blocks array before the next Update reads it.
                                if (easterEggs.egg7)
                                {
                                    blocks = null;
                                    gameMap = new GameMap();

                                    PlaceHolderArgs args = new PlaceHolderArgs(false, false, true, 10, 5000);
                                    scoreCounter.placeHolder_ScoreAchieved(this, args);

                                    easterEggs.egg7Finish();
                                }
                            }
                        }
                    }
                    else
                    {
                        gameState = 11;
                        gameClock = -1;
                        pauseTimer = -1;
                    }
                }
            }
            else if (gameState == 5)
            {
                if (highScores != null)
                {
                    if (!highScores.memoryJacked)
                    {
                        // B on the high-score screen returns to the menu, clears the rock, board
                        // and pause highlight, and reloads content through base.Initialize.
                        if (menuCanPress)
                        {
                            if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed)
                            {
                                menuCanPress = false;
                                anotherPressingButton = true;
                                rock = null;
                                blocks = null;
                                pauseGameOption = 1;
                                gameState = 3;
                                for (int i = 0; i < pauseCurrentColor.Length; i++) { pauseCurrentColor[i] = Color.Yellow; }
                                pauseCurrentColor[pauseGameOption - 1] = Color.Red;
                                // Reloading here also happens after a visit from the menu, so the
                                // gauges and score objects are rebuilt even when no round was
                                // played.
                                base.Initialize();
                            }
                        }

                        // The B latch re-arms once B is released, which is needed when the screen
                        // was entered with menuCanPress cleared.
                        if (!menuCanPress)
                        {
                            if (GamePad.GetState(theController).Buttons.B == ButtonState.Released)
                            {
                                menuCanPress = true;
                            }
                        }
                    }
                    else
                    {
                        gameState = 11;
                        gameClock = -1;
                        pauseTimer = -1;
                    }
                }
            }
            else if (gameState == 6)
            {
                if (highScores != null)
                {
                    if (!highScores.memoryJacked)
                    {
                        // B returns from the credits to the menu and arms anotherPressingButton so
                        // the menu's A select works straight away.
                        if (menuCanPress)
                        {
                            if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed)
                            {
                                menuCanPress = false;
                                anotherPressingButton = true;
                                gameClock = -1;
                                pauseTimer = -1;
                                gameState = 3;
                            }
                        }

                        if (!menuCanPress)
                        {
                            if (GamePad.GetState(theController).Buttons.B == ButtonState.Released)
                            {
                                menuCanPress = true;
                            }
                        }
                    }
                    else
                    {
                        gameState = 11;
                        gameClock = -1;
                        pauseTimer = -1;
                    }
                }
            }
            else if (gameState == 7)
            {
                if (highScores != null)
                {
                    if (!highScores.memoryJacked)
                    {
                        // B leaves the music volume screen; the volume already set on MediaPlayer
                        // stays as it is.
                        if (menuCanPress)
                        {
                            if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed)
                            {
                                menuCanPress = false;
                                anotherPressingButton = true;
                                gameClock = -1;
                                pauseTimer = -1;
                                gameState = 3;
                            }
                        }

                        // Each press moves MediaPlayer.Volume by 0.01 and clamps it to 0 to 1; at
                        // 0.995, Up gives 1.005, which becomes 1.0.
                        if (GamePad.GetState(theController).DPad.Up == ButtonState.Pressed)
                        {
                            if (menuCanPress)
                            {
                                menuCanPress = false;
                                float volumeControl = MediaPlayer.Volume;

                                volumeControl += 0.01f;

                                if (volumeControl > 1.0f)
                                {
                                    volumeControl = 1.0f;
                                }
                                MediaPlayer.Volume = volumeControl;
                            }
                        }
                        else if (GamePad.GetState(theController).DPad.Down == ButtonState.Pressed)
                        {
                            if (menuCanPress)
                            {
                                menuCanPress = false;
                                float volumeControl = MediaPlayer.Volume;

                                volumeControl -= 0.01f;

                                if (volumeControl < 0.0f)
                                {
                                    volumeControl = 0.0f;
                                }
                                MediaPlayer.Volume = volumeControl;
                            }
                        }
                        else if (GamePad.GetState(theController).DPad.Up == ButtonState.Released)
                        {
                            menuCanPress = true;
                        }
                        else if (GamePad.GetState(theController).DPad.Down == ButtonState.Released)
                        {
                            menuCanPress = true;
                        }

                        // Format P0 scales the 0 to 1 volume by 100 with no decimals and adds the
                        // culture's percent sign, so 0.37 is shown as 37 percent.
                        volumeDisplay = "Music Volume: " + MediaPlayer.Volume.ToString("P0");
                    }
                    else
                    {
                        gameClock = -1;
                        gameState = 11;
                        pauseTimer = -1;
                    }
                }
            }
            else if (gameState == 8)
            {
                if (highScores != null)
                {
                    if (!highScores.memoryJacked)
                    {
                        // The song is paused on every Update of this screen and resumed when B
                        // leaves it.
                        MediaPlayer.Pause();

                        if (menuCanPress)
                        {
                            if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed)
                            {
                                menuCanPress = false;
                                anotherPressingButton = true;
                                gameClock = -1;
                                pauseTimer = -1;
                                gameState = 3;

                                MediaPlayer.Resume();
                            }
                        }

                        // Effect volume steps work like the music steps, on
                        // SoundEffect.MasterVolume, with the same 0.01 step and 0 to 1 clamp.
                        if (GamePad.GetState(theController).DPad.Up == ButtonState.Pressed)
                        {
                            if (menuCanPress)
                            {
                                menuCanPress = false;
                                float volumeControl = SoundEffect.MasterVolume;

                                volumeControl += 0.01f;

                                if (volumeControl > 1.0f)
                                {
                                    volumeControl = 1.0f;
                                }
                                SoundEffect.MasterVolume = volumeControl;
                            }
                        }
                        else if (GamePad.GetState(theController).DPad.Down == ButtonState.Pressed)
                        {
                            if (menuCanPress)
                            {
                                menuCanPress = false;
                                float volumeControl = SoundEffect.MasterVolume;

                                volumeControl -= 0.01f;

                                if (volumeControl < 0.0f)
                                {
                                    volumeControl = 0.0f;
                                }
                                SoundEffect.MasterVolume = volumeControl;
                            }
                        }
                        else if (GamePad.GetState(theController).DPad.Up == ButtonState.Released)
                        {
                            menuCanPress = true;
                        }
                        else if (GamePad.GetState(theController).DPad.Down == ButtonState.Released)
                        {
                            menuCanPress = true;
                        }

                        // A plays the game-over effect as a test, but not while any instance in
                        // the pool is still playing, and a single press plays at most once.
                        if (GamePad.GetState(theController).Buttons.A == ButtonState.Pressed)
                        {
                            if (!sfxAButtonPressed)
                            {
                                sfxAButtonPressed = true;

                                bool skip = false;
                                for (int i = 0; i < soundEffectInstances.Length; i++)
                                {
                                    if (soundEffectInstances[i] != null)
                                    {
                                        if (soundEffectInstances[i].State == SoundState.Playing)
                                        {
                                            skip = true;
                                            break;
                                        }
                                    }
                                }

                                if (!skip)
                                {
                                    try
                                    {
                                        int i;
                                        for (i = 0; i < soundEffectInstances.Length; i++)
                                        {
                                            if (soundEffectInstances[i] == null)
                                            {
                                                soundEffectInstances[i] = gameOverMessage.soundEffect.CreateInstance();
                                                soundEffectInstances[i].Play();
                                                break;
                                            }
                                        }
                                        if (i == soundEffectInstances.Length)
                                        {
                                            for (i = 0; i < soundEffectInstances.Length; i++)
                                            {
                                                soundEffectInstances[i].Dispose();
                                            }
                                            soundEffectInstances = new SoundEffectInstance[16];
                                            soundEffectInstances[0] = gameOverMessage.soundEffect.CreateInstance();
                                            soundEffectInstances[0].Play();
                                        }
                                    }
                                    catch (InstancePlayLimitException)
                                    {
                                    }
                                }
                            }
                        }
                        else if (GamePad.GetState(theController).Buttons.A == ButtonState.Released)
                        {
                            sfxAButtonPressed = false;
                        }

                        // The label is rebuilt every Update so it follows MasterVolume as it
                        // changes.
                        volumeDisplay = "Effect Volume: " + SoundEffect.MasterVolume.ToString("P0");
                    }
                    else
                    {
                        gameState = 11;
                        gameClock = -1;
                        pauseTimer = -1;
                    }
                }
            }
            else if (gameState == 9)
            {
                if (highScores != null)
                {
                    if (!highScores.memoryJacked)
                    {
                        // B cancels the reset and returns to the menu without touching the saved
                        // scores.
                        if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed)
                        {
                            if (menuCanPress)
                            {
                                menuCanPress = false;
                                gameClock = -1;
                                pauseTimer = -1;
                                gameState = 3;
                            }
                        }

                        if (GamePad.GetState(theController).Buttons.B == ButtonState.Released)
                        {
                            menuCanPress = true;
                        }

                        // A confirms: the score data is reset and reloaded through getHighScores
                        // before returning to the menu, and the anotherPressingButton latch keeps
                        // a held A from acting twice.
                        if (GamePad.GetState(theController).Buttons.A == ButtonState.Pressed)
                        {
                            if (anotherPressingButton)
                            {
                                anotherPressingButton = false;
                                if (highScores != null)
                                {
                                    highScores.resetData();
                                    highScores.getHighScores();
                                    menuCanPress = true;
                                    gameClock = -1;
                                    gameState = 3;
                                    pauseTimer = -1;
                                }
                            }
                        }

                        if (GamePad.GetState(theController).Buttons.A == ButtonState.Released)
                        {
                            anotherPressingButton = true;
                        }
                    }
                    else
                    {
                        gameState = 11;
                        gameClock = -1;
                        pauseTimer = -1;
                    }
                }
            }
            else if(gameState == 10)
            {
                if (highScores != null)
                {
                    if (!highScores.memoryJacked)
                    {
                        // B leaves How to Play and sets page 1, so the next visit starts from the
                        // first page.
                        if (menuCanPress)
                        {
                            if (GamePad.GetState(theController).Buttons.B == ButtonState.Pressed)
                            {
                                menuCanPress = false;
                                anotherPressingButton = true;
                                howToPlay.setCurrentFrameId(1);
                                gameClock = -1;
                                pauseTimer = -1;
                                gameState = 3;
                            }
                        }

                        if (GamePad.GetState(theController).Buttons.B == ButtonState.Released)
                        {
                            menuCanPress = true;
                        }

                        // Up pages forward and Down pages back, and strumState records which
                        // direction must be released before the latch re-arms.
                        if (anotherPressingButton)
                        {
                            if (GamePad.GetState(theController).DPad.Up == ButtonState.Pressed)
                            {
                                strumState = 1;
                                anotherPressingButton = false;
                                int graphicUp = howToPlay.currentFrameId;
                                graphicUp++;
                                // Paging forward wraps from the last page to page 1; with ten
                                // pages, Up on page 10 shows page 1.
                                if (graphicUp > howToPlay.totalFrames) { graphicUp = 1; }
                                howToPlay.setCurrentFrameId(graphicUp);
                            }

                            if (GamePad.GetState(theController).DPad.Down == ButtonState.Pressed)
                            {
                                anotherPressingButton = false;
                                strumState = -1;
                                int graphicDown = howToPlay.currentFrameId;
                                graphicDown--;
                                // Paging back stops at page 1 rather than wrapping.
                                if (graphicDown < 1) { graphicDown = 1; }
                                howToPlay.setCurrentFrameId(graphicDown);
                            }
                        }
                        else
                        {
                            if (strumState == 1)
                            {
                                if (GamePad.GetState(theController).DPad.Up == ButtonState.Released)
                                {
                                    strumState = 0;
                                    anotherPressingButton = true;
                                }
                            }
                            else if (strumState == -1)
                            {
                                if (GamePad.GetState(theController).DPad.Down == ButtonState.Released)
                                {
                                    strumState = 0;
                                    anotherPressingButton = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        gameClock = -1;
                        gameState = 11;
                        pauseTimer = -1;
                    }
                }
            }
            else if(gameState == 11)
            {
                // The memory unit notice offers one way out: Back, leading to the purchase screen
                // in trial mode and to Exit otherwise.
                if (GamePad.GetState(theController).Buttons.Back == ButtonState.Pressed)
                {
                    if (Guide.IsTrialMode)
                    {
                        gameState = 12;
                    }
                    else
                    {
                        Exit();
                    }
                }
            }
            else if(gameState == 12)
            {
                // B on any pad ends the game from the purchase screen.
                if (GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed)
                    Exit();
                if (GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed)
                    Exit();
                if (GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed)
                    Exit();
                if (GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed)
                    Exit();

                // A on a pad opens the marketplace for that pad when its profile is signed in to
                // Live; errors from the lookup are ignored.
                if(GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed)
                {
                    if (!Guide.IsVisible)
                    {
                        try
                        {
                            if (Gamer.SignedInGamers[PlayerIndex.One].IsSignedInToLive)
                            {
                                Guide.ShowMarketplace(PlayerIndex.One);
                            }
                        }
                        catch { }
                    }
                }
                if (GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed)
                {
                    if (!Guide.IsVisible)
                    {
                        try
                        {
                            if (Gamer.SignedInGamers[PlayerIndex.Two].IsSignedInToLive)
                            {
                                Guide.ShowMarketplace(PlayerIndex.Two);
                            }
                        }
                        catch { }
                    }
                }
                if (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed)
                {
                    if (!Guide.IsVisible)
                    {
                        try
                        {
                            if (Gamer.SignedInGamers[PlayerIndex.Three].IsSignedInToLive)
                            {
                                Guide.ShowMarketplace(PlayerIndex.Three);
                            }
                        }
                        catch { }
                    }
                }
                if (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed)
                {
                    if (!Guide.IsVisible)
                    {
                        try
                        {
                            if (Gamer.SignedInGamers[PlayerIndex.Four].IsSignedInToLive)
                            {
                                Guide.ShowMarketplace(PlayerIndex.Four);
                            }
                        }
                        catch { }
                    }
                }

                // After a purchase the saved state is restored and the trial flags cleared; when
                // the screen was reached through Back or Quit the saved state is 0 and the game
                // exits instead.
                if (!Guide.IsTrialMode)
                {
                    if (trialModeSaveGameState > 0)
                    {
                        gameState = trialModeSaveGameState;
                        trialModeSaveGameState = 0;
                        trailModeStateSet = false;
                    }
                    else
                    {
                        Exit();
                    }

                }
            }
            else if(gameState == 13)
            {
                // Agreement screen: B on any pad exits, and A on any pad moves on to the splash
                // screen.
                if(GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed)
                {
                    Exit();
                }
                if (GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed)
                {
                    Exit();
                }
                if (GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed)
                {
                    Exit();
                }
                if (GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed)
                {
                    Exit();
                }

                if (GamePad.GetState(PlayerIndex.One).Buttons.A == ButtonState.Pressed)
                {
                    gameClock = -1;
                    pauseTimer = -1;
                    gameState = 2;
                }
                if (GamePad.GetState(PlayerIndex.Two).Buttons.A == ButtonState.Pressed)
                {
                    gameClock = -1;
                    pauseTimer = -1;
                    gameState = 2;
                }
                if (GamePad.GetState(PlayerIndex.Three).Buttons.A == ButtonState.Pressed)
                {
                    gameClock = -1;
                    pauseTimer = -1;
                    gameState = 2;
                }
                if (GamePad.GetState(PlayerIndex.Four).Buttons.A == ButtonState.Pressed)
                {
                    gameClock = -1;
                    pauseTimer = -1;
                    gameState = 2;
                }
            }
            else if(gameState == 14)
            {
                // B on any pad returns from the no-profile notice to the splash screen, where
                // Start picks a pad again.
                if(GamePad.GetState(PlayerIndex.One).Buttons.B == ButtonState.Pressed)
                {
                    gameClock = -1;
                    pauseTimer = -1;
                    gameState = 2;
                }
                if (GamePad.GetState(PlayerIndex.Two).Buttons.B == ButtonState.Pressed)
                {
                    gameClock = -1;
                    pauseTimer = -1;
                    gameState = 2;
                }
                if (GamePad.GetState(PlayerIndex.Three).Buttons.B == ButtonState.Pressed)
                {
                    gameClock = -1;
                    pauseTimer = -1;
                    gameState = 2;
                }
                if (GamePad.GetState(PlayerIndex.Four).Buttons.B == ButtonState.Pressed)
                {
                    gameClock = -1;
                    pauseTimer = -1;
                    gameState = 2;
                }
            }

            // base.Update updates the registered components, the GamerServicesComponent among
            // them.
            base.Update(gameTime);
        }

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            // Every screen starts from a black clear, so any screen area that nothing is drawn
            // over stays black.
            GraphicsDevice.Clear(Color.Black);

            spriteBatch.Begin();

            if (gameState == 0)
            {
                // The logo draws the frame selected by its animator's displayFrame.
                Animator animator = jaldeZoGraphics.getAnimator();

                spriteBatch.Draw(jaldeZoGraphics.videoFrames[animator.displayFrame], jaldeZoGraphics.dimensions, Color.White);

                // The logo sound is requested on each Draw that shows frame 3; the pool is passed
                // in and the returned array replaces it, so any instance it adds stays in the pool
                // Update uses.
                if (animator.displayFrame == 3)
                {
                    soundEffectInstances = jaldeZoGraphics.playLogoSound(soundEffectInstances);
                }
            }
            else if (gameState == 1)
            {
                Animator animator = talriTixGraphics.getAnimator();

                spriteBatch.Draw(talriTixGraphics.videoFrames[animator.displayFrame], talriTixGraphics.dimensions, Color.White);
            }
            else if (gameState == 2)
            {
                // The splash prompt uses splashScreenColor, which Update switches between blue and
                // yellow by the clock.
                spriteBatch.Draw(splashScreen.videoFrame, splashScreen.dimensions, Color.White);
                spriteBatch.DrawString(font1, "<Back> Exit Game", new Vector2(223, 525), splashScreenColor);
                spriteBatch.DrawString(font1, "<Start> Play Game", new Vector2(425, 525), splashScreenColor);
                spriteBatch.DrawString(font1, "Press <Start> to Activate Controller", new Vector2(250, 545), Color.Red);
            }
            else if (gameState == 3)
            {
                // The full menu is drawn once the loading delay reaches 300; before that the menu
                // image is shown with a loading label.
                if (loadingCountDown == 300)
                {
                    spriteBatch.Draw(gameMenu.videoFrame, gameMenu.dimensions, Color.White);

                    spriteBatch.DrawString(font1, "Play", new Vector2(387, 250), menuCurrentColor[0]);
                    spriteBatch.DrawString(font1, "How To Play", new Vector2(350, 270), menuCurrentColor[1]);
                    spriteBatch.DrawString(font1, "High Scores", new Vector2(352, 290), menuCurrentColor[2]);
                    spriteBatch.DrawString(font1, "Music Volume", new Vector2(342, 310), menuCurrentColor[3]);
                    spriteBatch.DrawString(font1, "Sfx Volume", new Vector2(354, 330), menuCurrentColor[4]);
                    spriteBatch.DrawString(font1, "Speed Play", new Vector2(354, 350), menuCurrentColor[5]);
                    spriteBatch.DrawString(font1, "Endless Play", new Vector2(347, 370), menuCurrentColor[6]);
                    spriteBatch.DrawString(font1, "Reset HighScores", new Vector2(324, 390), menuCurrentColor[7]);
                    spriteBatch.DrawString(font1, "Credits", new Vector2(370, 410), menuCurrentColor[8]);
                    spriteBatch.DrawString(font1, "Quit", new Vector2(380, 430), menuCurrentColor[9]);

                    spriteBatch.DrawString(font1, "<DPad or Strum> Navigate <Green> Menu Select", new Vector2(190, 470), Color.Red);

                    spriteBatch.DrawString(font1, "<Back> Choose New Controller", new Vector2(275, 490), Color.Red);

                    if (Guide.IsTrialMode)
                    {
                        spriteBatch.Draw(gameMenu.buyNow, gameMenu.buyNowDimensions, Color.White);
                    }
                }
                else
                {
                    spriteBatch.Draw(gameMenu.videoFrame, gameMenu.dimensions, Color.White);
                    // The loading label changes color with the count: yellow below 60, red below
                    // 120, dark gray below 180, black below 260, and from 260 to 299 no label is
                    // drawn.
                    if(loadingCountDown < 60)
                    {
                        spriteBatch.DrawString(font1, "Loading Screen", new Vector2(325, 300), Color.Yellow);
                    }
                    else
                    {
                        if(loadingCountDown < 120)
                        {
                            spriteBatch.DrawString(font1, "Loading Screen", new Vector2(325, 300), Color.Red);
                        }
                        else
                        {
                            if (loadingCountDown < 180)
                            {
                                spriteBatch.DrawString(font1, "Loading Screen", new Vector2(325, 300), Color.DarkGray);
                            }
                            else
                            {
                                if(loadingCountDown < 260)
                                {
                                    spriteBatch.DrawString(font1, "Loading Screen", new Vector2(325, 300), Color.Black);
                                }
                            }
                        }
                    }
                }
            }
            else if (gameState == 4)
            {
                // A background is drawn in normal play alone: egg 1 and egg 6 replace it, and
                // otherwise the frame follows levelArea.frameId.
                if (!endlessPlay)
                {
                    if (!speedPlay)
                    {
                        if (easterEggs.egg1)
                        {
                            spriteBatch.Draw(easterEggs.videoFrames, easterEggs.dimensions, Color.White);
                        }
                        else if(easterEggs.egg6)
                        {
                            spriteBatch.Draw(gameBackground.videoFrame[7], gameBackground.dimensions, Color.White);
                        }
                        else
                        {
                            if (levelArea != null)
                            {
                                spriteBatch.Draw(gameBackground.videoFrame[levelArea.frameId], gameBackground.dimensions, Color.White);
                            }
                            else
                            {
                                spriteBatch.Draw(gameBackground.videoFrame[0], gameBackground.dimensions, Color.White);
                            }
                        }
                    }
                }

                // The rock is drawn only while alive, so nothing is shown between a landing and
                // the next revival.
                if (rock != null)
                {
                    if (rock.isAlive)
                    {
                        spriteBatch.Draw(rockGraphics.videoFrame[rock.graphicId], rock.dimensions, Color.White);
                    }
                }

                // Each filled slot draws its graphic at its own rectangle, and empty slots are
                // skipped.
                if (blocks != null)
                {
                    foreach (Block block in blocks)
                    {
                        if (block != null)
                        {
                            spriteBatch.Draw(rockGraphics.videoFrame[block.graphicId], block.dimensions, Color.White);
                        }
                    }
                }
                else
                {
                    // A null blocks array is rebuilt here with 77 empty slots. Update relies on
                    // this after a game ends and after egg 7, because they set blocks to null and
                    // expect a fresh array on the next frame.
                    blocks = new Block[77];
                }

                // String n uses sprites 4n to 4n+3 and rectangles 3n to 3n+2: the first rectangle
                // gets sprite 4n when dark or 4n+1 when lit, and the other two get 4n+2 or 4n+3.
                // For string 2 that is sprites 8 and 10 dark, 9 and 11 lit, on rectangles 6 to 8.
                if (!guitarStrings.isLit[0])
                {
                    spriteBatch.Draw(guitarStrings.videoFrames[0], guitarStrings.dimensions[0], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[2], guitarStrings.dimensions[1], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[2], guitarStrings.dimensions[2], Color.White);
                }
                else
                {
                    spriteBatch.Draw(guitarStrings.videoFrames[1], guitarStrings.dimensions[0], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[3], guitarStrings.dimensions[1], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[3], guitarStrings.dimensions[2], Color.White);
                }

                if (!guitarStrings.isLit[1])
                {
                    spriteBatch.Draw(guitarStrings.videoFrames[4], guitarStrings.dimensions[3], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[6], guitarStrings.dimensions[4], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[6], guitarStrings.dimensions[5], Color.White);
                }
                else
                {
                    spriteBatch.Draw(guitarStrings.videoFrames[5], guitarStrings.dimensions[3], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[7], guitarStrings.dimensions[4], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[7], guitarStrings.dimensions[5], Color.White);
                }

                if (!guitarStrings.isLit[2])
                {
                    spriteBatch.Draw(guitarStrings.videoFrames[8], guitarStrings.dimensions[6], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[10], guitarStrings.dimensions[7], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[10], guitarStrings.dimensions[8], Color.White);
                }
                else
                {
                    spriteBatch.Draw(guitarStrings.videoFrames[9], guitarStrings.dimensions[6], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[11], guitarStrings.dimensions[7], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[11], guitarStrings.dimensions[8], Color.White);
                }

                if (!guitarStrings.isLit[3])
                {
                    spriteBatch.Draw(guitarStrings.videoFrames[12], guitarStrings.dimensions[9], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[14], guitarStrings.dimensions[10], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[14], guitarStrings.dimensions[11], Color.White);
                }
                else
                {
                    spriteBatch.Draw(guitarStrings.videoFrames[13], guitarStrings.dimensions[9], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[15], guitarStrings.dimensions[10], Color.White);
                    spriteBatch.Draw(guitarStrings.videoFrames[15], guitarStrings.dimensions[11], Color.White);
                }

                // The gauge draws its animator's current frame, and while the speed overlay is
                // open the proposed speed and its controls are drawn on top.
                if (speedGauge.isAnimatorLive())
                {
                    Animator animator = speedGauge.getAnimator();
                    spriteBatch.Draw(speedGauge.videoFrames[animator.displayFrame], speedGauge.dimensions, Color.White);

                    if (speedGauge.displayMessage)
                    {
                        spriteBatch.Draw(speedGauge.message, speedGauge.mdimensions, Color.White);
                        // A proposed speed of 10 is drawn 8 pixels further left than one-digit
                        // speeds to allow for its second digit.
                        if (speedGauge.proposedSpeed == 10)
                        {
                            spriteBatch.DrawString(font2, "" + speedGauge.proposedSpeed, new Vector2(382, 250), Color.White);
                            spriteBatch.DrawString(font1, "<DPad Up/Down> Modify", new Vector2(287, 293), Color.Red);
                            spriteBatch.DrawString(font1, "<A> Select Speed", new Vector2(325, 313), Color.Red);
                        }
                        else
                        {
                            spriteBatch.DrawString(font2, "" + speedGauge.proposedSpeed, new Vector2(390, 250), Color.White);
                            spriteBatch.DrawString(font1, "<DPad Up/Down> Modify", new Vector2(287, 293), Color.Red);
                            spriteBatch.DrawString(font1, "<A> Select Speed", new Vector2(325, 313), Color.Red);
                        }
                    }
                }

                // After a hit the hit total is shown; after a miss the miss count is shown against
                // maxMisses.
                if (hitsAndMisses.hitsSuccess)
                {
                    spriteBatch.Draw(hitsAndMisses.videoFrames[0], hitsAndMisses.dimensions, Color.White);
                    spriteBatch.DrawString(font2, "" + hitsAndMisses.totalHits, new Vector2(680, 367), Color.White);
                }
                else
                {
                    // In the warning zone the miss display flashes by the clock: a white-tinted
                    // frame with red numbers for values below 30, and a tan-tinted frame with
                    // white numbers for the rest.
                    if (hitsAndMisses.warningZone)
                    {
                        if (gameClock < 30)
                        {
                            spriteBatch.Draw(hitsAndMisses.videoFrames[1], hitsAndMisses.dimensions, Color.White);
                            spriteBatch.DrawString(font2, "" + hitsAndMisses.maxMisses, new Vector2(699, 365), Color.Red);
                            // A miss count above 9 starts at x 647 instead of 663 so its two
                            // digits fit.
                            if (hitsAndMisses.totalMisses > 9)
                            {
                                spriteBatch.DrawString(font2, "" + hitsAndMisses.totalMisses, new Vector2(647, 365), Color.Red);
                            }
                            else
                            {
                                spriteBatch.DrawString(font2, "" + hitsAndMisses.totalMisses, new Vector2(663, 365), Color.Red);
                            }
                        }
                        else
                        {
                            spriteBatch.Draw(hitsAndMisses.videoFrames[1], hitsAndMisses.dimensions, Color.Tan);
                            spriteBatch.DrawString(font2, "" + hitsAndMisses.maxMisses, new Vector2(699, 365), Color.White);
                            if (hitsAndMisses.totalMisses > 9)
                            {
                                spriteBatch.DrawString(font2, "" + hitsAndMisses.totalMisses, new Vector2(647, 365), Color.White);
                            }
                            else
                            {
                                spriteBatch.DrawString(font2, "" + hitsAndMisses.totalMisses, new Vector2(663, 365), Color.White);
                            }
                        }
                    }
                    else
                    {
                        spriteBatch.Draw(hitsAndMisses.videoFrames[1], hitsAndMisses.dimensions, Color.White);
                        spriteBatch.DrawString(font2, "" + hitsAndMisses.maxMisses, new Vector2(699, 365), Color.Red);
                        if (hitsAndMisses.totalMisses > 9)
                        {
                            spriteBatch.DrawString(font2, "" + hitsAndMisses.totalMisses, new Vector2(647, 365), Color.Red);
                        }
                        else
                        {
                            spriteBatch.DrawString(font2, "" + hitsAndMisses.totalMisses, new Vector2(663, 365), Color.Red);
                        }
                    }
                }

                // Both gauges draw their animator's current frame.
                if (shapeGauge != null)
                {
                    Animator animator = shapeGauge.getAnimator();
                    spriteBatch.Draw(shapeGauge.videoFrames[animator.displayFrame], shapeGauge.dimensions, Color.White);
                }

                if (colorGauge != null)
                {
                    Animator animator = colorGauge.getAnimator();
                    spriteBatch.Draw(colorGauge.videoFrames[animator.displayFrame], colorGauge.dimensions, Color.White);
                }

                if (totalMultiplier != null)
                {
                    // The multiplier draws its frame and then seven sprites from actualDisplay at
                    // their matching rectangles.
                    spriteBatch.Draw(totalMultiplier.displayFrame, totalMultiplier.dfDimensions, Color.White);

                    spriteBatch.Draw(totalMultiplier.actualDisplay[0], totalMultiplier.actualDimensions[0], Color.White);
                    spriteBatch.Draw(totalMultiplier.actualDisplay[1], totalMultiplier.actualDimensions[1], Color.White);
                    spriteBatch.Draw(totalMultiplier.actualDisplay[2], totalMultiplier.actualDimensions[2], Color.White);
                    spriteBatch.Draw(totalMultiplier.actualDisplay[3], totalMultiplier.actualDimensions[3], Color.White);
                    spriteBatch.Draw(totalMultiplier.actualDisplay[4], totalMultiplier.actualDimensions[4], Color.White);
                    spriteBatch.Draw(totalMultiplier.actualDisplay[5], totalMultiplier.actualDimensions[5], Color.White);
                    spriteBatch.Draw(totalMultiplier.actualDisplay[6], totalMultiplier.actualDimensions[6], Color.White);
                }

                if (placeHolder != null)
                {
                    spriteBatch.Draw(placeHolder.actualDisplay, placeHolder.dimensions, Color.White);
                }

                if (scoreCounter != null)
                {
                    // The score counter draws two frame sprites and then ten sprites from
                    // actualDisplay at their rectangles.
                    spriteBatch.Draw(scoreCounter.displayFrame[0], scoreCounter.dfDimensions[0], Color.White);
                    spriteBatch.Draw(scoreCounter.displayFrame[1], scoreCounter.dfDimensions[1], Color.White);

                    spriteBatch.Draw(scoreCounter.actualDisplay[0], scoreCounter.actualDimensions[0], Color.White);
                    spriteBatch.Draw(scoreCounter.actualDisplay[1], scoreCounter.actualDimensions[1], Color.White);
                    spriteBatch.Draw(scoreCounter.actualDisplay[2], scoreCounter.actualDimensions[2], Color.White);
                    spriteBatch.Draw(scoreCounter.actualDisplay[3], scoreCounter.actualDimensions[3], Color.White);
                    spriteBatch.Draw(scoreCounter.actualDisplay[4], scoreCounter.actualDimensions[4], Color.White);
                    spriteBatch.Draw(scoreCounter.actualDisplay[5], scoreCounter.actualDimensions[5], Color.White);
                    spriteBatch.Draw(scoreCounter.actualDisplay[6], scoreCounter.actualDimensions[6], Color.White);
                    spriteBatch.Draw(scoreCounter.actualDisplay[7], scoreCounter.actualDimensions[7], Color.White);
                    spriteBatch.Draw(scoreCounter.actualDisplay[8], scoreCounter.actualDimensions[8], Color.White);
                    spriteBatch.Draw(scoreCounter.actualDisplay[9], scoreCounter.actualDimensions[9], Color.White);
                }

                if (levelArea != null)
                {
                    // The level area shows the speed play panel, the endless panel, or in normal
                    // play the frame for its current frameId.
                    if (speedPlay)
                    {
                        spriteBatch.Draw(levelArea.speedPlayFrame, levelArea.speedPlayDimensions, Color.White);
                    }
                    else
                    {
                        if (endlessPlay)
                        {
                            spriteBatch.Draw(levelArea.endlessPlayFrame, levelArea.endlessDimensions, Color.White);
                        }
                        else
                        {
                            spriteBatch.Draw(levelArea.videoFrames[levelArea.frameId], levelArea.dimensions, Color.White);
                        }
                    }
                }

                // Help is drawn in the open, re-armed step of the help toggle.
                if(inGameHelpOn && inGameHelpReleased)
                {
                    spriteBatch.Draw(gameMenu.inGameHelp, gameMenu.inGameHelpDimensions, Color.White);
                }

                if (gameOver)
                {
                    spriteBatch.Draw(gameOverMessage.videoFrames, gameOverMessage.dimensions, Color.White);

                    // In speed play the game-over panel adds the leader and challenger scores,
                    // each padded to ten digits.
                    if (speedPlay)
                    {
                        spriteBatch.DrawString(font1, "<Red> End Game", new Vector2(315, 320), Color.Red);
                        spriteBatch.Draw(pauseMenu.videoFrames, new Rectangle(135, 390, 535, 40), Color.White);

                        // The loop adds a leading zero while the text is shorter than ten
                        // characters, so 1234 becomes 0000001234; a uint has at most ten digits,
                        // so the text is not longer than ten.
                        int counter;
                        int size = 10;

                        string printOldScore = "" + oldScore;
                        string printNewScore = "" + newScore;

                        for (counter = 0; counter < size; counter++)
                        {
                            if (printOldScore.Length < size)
                            {
                                printOldScore = "0" + printOldScore;
                            }
                        }

                        for (counter = 0; counter < size; counter++)
                        {
                            if (printNewScore.Length < size)
                            {
                                printNewScore = "0" + printNewScore;
                            }
                        }

                        string printCompleteScore = "Leader Score: " + printOldScore + " VS Challenger Score: " + printNewScore;

                        spriteBatch.DrawString(font1, printCompleteScore, new Vector2(146, 399), Color.Yellow);
                    }
                    else
                    {
                        // Endless and speed play label the end button <Red>, which the code maps
                        // to B, and normal play labels it <Green>, mapped to A.
                        if (endlessPlay)
                        {
                            spriteBatch.DrawString(font1, "<Red> End Game", new Vector2(315, 320), Color.Red);
                        }
                        else
                        {
                            spriteBatch.DrawString(font1, "<Green> End Game", new Vector2(315, 320), Color.Red);
                        }
                    }
                }

                if (gamePausedMenu)
                {
                    spriteBatch.Draw(pauseMenu.videoFrames, pauseMenu.dimensions, Color.White);

                    spriteBatch.DrawString(font1, "Continue", new Vector2(370, 250), pauseCurrentColor[0]);
                    // Record Score and Quit is grayed in endless and speed play, matching the
                    // navigation that skips it.
                    if (endlessPlay) { pauseCurrentColor[1] = Color.Gray; }
                    if (speedPlay) { pauseCurrentColor[1] = Color.Gray; }
                    spriteBatch.DrawString(font1, "Record Score and Quit", new Vector2(315, 270), pauseCurrentColor[1]);
                    spriteBatch.DrawString(font1, "Quit", new Vector2(389, 290), pauseCurrentColor[2]);
                    spriteBatch.DrawString(font1, "<A> Select", new Vector2(356, 360), Color.Red);
                    spriteBatch.DrawString(font1, "<DPad Strum> Up/Down", new Vector2(303, 380), Color.Red);
                }
            }
            else if (gameState == 5)
            {
                // The headings are drawn even before the scores load, and the rows follow once
                // highScoresObtained is true.
                spriteBatch.Draw(highScoreBackground.videoFrames, highScoreBackground.dimensions, Color.White);

                    spriteBatch.DrawString(font2, "Name", new Vector2(250, 235), Color.Red);
                    spriteBatch.DrawString(font2, "Flips", new Vector2(390, 235), Color.Red);
                    spriteBatch.DrawString(font2, "Score", new Vector2(480, 235), Color.Red);
                    if (highScores.highScoresObtained)
                    {
                        int counter = 0;
                        int nameX = 237;
                        int nameY = 280;
                        int flipsX = 390;
                        int scoreX = 465;

                        // counter indexes the parallel player, flips and score arrays; a null name
                        // skips the row without moving the next row down, so filled rows sit 20
                        // pixels apart from y 280.
                        foreach (string name in highScores.saveGameData.player)
                        {
                            if (highScores.saveGameData.player[counter] != null)
                            {
                                spriteBatch.DrawString(font1, highScores.saveGameData.player[counter], new Vector2(nameX, nameY), Color.Yellow);
                                spriteBatch.DrawString(font1, highScores.saveGameData.flips[counter].ToString(), new Vector2(flipsX, nameY), Color.Yellow);
                                spriteBatch.DrawString(font1, highScores.saveGameData.score[counter].ToString(), new Vector2(scoreX, nameY), Color.Yellow);
                                nameY += 20;
                            }
                            counter++;
                        }
                    }
            }
            else if (gameState == 6)
            {
                if (creditsPage != null)
                {
                    spriteBatch.Draw(creditsPage.videoFrames, creditsPage.dimensions, Color.White);
                }
            }
            else if (gameState == 7)
            {
                // Both volume screens use the same image and the volumeDisplay text that Update
                // rebuilds.
                if (musicVolume != null)
                {
                    spriteBatch.Draw(musicVolume.videoFrames, musicVolume.dimensions, Color.White);
                    spriteBatch.DrawString(font3, volumeDisplay, new Vector2(250, 320), Color.Yellow);
                    spriteBatch.DrawString(font1, "< Strum / DPad Up and Down > Increase or Decrease Volume", new Vector2(125, 510), Color.Red);
                    spriteBatch.DrawString(font1, "<B> Set Volume", new Vector2(325, 530), Color.Red);
                }
            }
            else if (gameState == 8) {
                if (musicVolume != null)
                {
                    spriteBatch.Draw(musicVolume.videoFrames, musicVolume.dimensions, Color.White);
                    spriteBatch.DrawString(font3, volumeDisplay, new Vector2(250, 320), Color.Yellow);
                    spriteBatch.DrawString(font1, "<A> Play Effect To Test", new Vector2(300, 355), Color.Red);
                    spriteBatch.DrawString(font1, "< Strum / DPad Up and Down > Increase or Decrease Volume", new Vector2(125, 510), Color.Red);
                    spriteBatch.DrawString(font1, "<B> Set Volume", new Vector2(325, 530), Color.Red);
                }
            }
            else if(gameState == 9)
            {
                // The reset screen is static; Update handles A to confirm and B to cancel.
                spriteBatch.Draw(resetHighScoreScreen.videoFrames, resetHighScoreScreen.dimensions, Color.White);
                spriteBatch.DrawString(font3, "Reset High Score Data?", new Vector2(235, 285), Color.Yellow);
                spriteBatch.DrawString(font3, "<A> Confirm Delete", new Vector2(255, 320), Color.Red);
                spriteBatch.DrawString(font3, "<B> Cancel", new Vector2(308, 355), Color.Red);
            }
            else if(gameState == 10)
            {
                if(howToPlay != null)
                {
                    // The current page image is drawn, and pages 1 and 7 add a block of control
                    // text.
                    spriteBatch.Draw(howToPlay.currentFrame, howToPlay.dimensions, Color.White);

                    if(howToPlay.currentFrameId == 1)
                    {
                        spriteBatch.DrawString(font1, "Controls:", new Vector2(357, 450), Color.Yellow);
                        spriteBatch.DrawString(font1, "(Start / Right Shoulder) Pause the Game or Quit", new Vector2(200, 470), Color.Yellow);
                        spriteBatch.DrawString(font1, "(Color of Rock) Activate Cord & (Strum U or D / Left Trigger) Destroy Rock", new Vector2(75, 490), Color.Yellow);
                    }
                    if (howToPlay.currentFrameId == 7)
                    {
                        spriteBatch.DrawString(font1, "Controls:", new Vector2(357, 450), Color.Yellow);
                        spriteBatch.DrawString(font1, "(Orange Button / Right Trigger) Speed Menu", new Vector2(206, 470), Color.Yellow);
                        spriteBatch.DrawString(font1, "(Green / A) Select Speed", new Vector2(292, 490), Color.Yellow);
                    }

                    spriteBatch.DrawString(font1, "<Strum / DPad U or D> Page Forward and Backward <B> Finished", new Vector2(120, 540), Color.Red);
                }
            }
            else if(gameState == 11)
            {
                // The memory unit notice lists Back as its only control, matching the Update
                // branch for state 11.
                spriteBatch.Draw(gameMenu.videoFrame, gameMenu.dimensions, Color.White);
                spriteBatch.DrawString(font1, "This game requires your memory unit", new Vector2(235, 300), Color.Yellow);
                spriteBatch.DrawString(font1, "to save games.", new Vector2(335, 330), Color.Yellow);
                spriteBatch.DrawString(font1, "Please Do Not Remove while in Game.", new Vector2(230, 380), Color.Yellow);
                spriteBatch.DrawString(font1, "<Back> Exit Game", new Vector2(325, 440), Color.Red);
            }
            else if(gameState == 12)
            {
                // Purchase screen text for state 12, whose A and B handling polls every pad.
                spriteBatch.Draw(gameMenu.videoFrame, gameMenu.dimensions, Color.White);
                spriteBatch.DrawString(font1, "Thank You for Playing. (Trial Mode)", new Vector2(255, 300), Color.Yellow);
                spriteBatch.DrawString(font1, "<A> Purchase Game <B> Exit", new Vector2(285, 400), Color.Yellow);
            }
            else if(gameState == 13)
            {
                // Agreement text for state 13; A on any pad agrees and goes to the splash screen,
                // and B exits.
                spriteBatch.DrawString(font1, "Important Agreement!", new Vector2(305, 40), Color.Red);

                spriteBatch.DrawString(font1, "Account Status.", new Vector2(180, 80), Color.Green);
                spriteBatch.DrawString(font1, "All Indie Games require an Xbox Live Account. We", new Vector2(210, 100), Color.Yellow);
                spriteBatch.DrawString(font1, "SUPPORT and HONOR Microsoft's requirements. Only", new Vector2(180, 120), Color.Yellow);
                spriteBatch.DrawString(font1, "Xbox Live Accounts will be allowed to play our game.", new Vector2(180, 140), Color.Yellow);
                spriteBatch.DrawString(font1, "You agree to play our game with only an active Xbox", new Vector2(180, 160), Color.Yellow);
                spriteBatch.DrawString(font1, "Live Account profile for each CONTROLLER in USE.", new Vector2(180, 180), Color.Yellow);

                spriteBatch.DrawString(font1, "Memory Units.", new Vector2(180, 240), Color.Green);
                spriteBatch.DrawString(font1, "Our game requires that you play this game with", new Vector2(210, 260), Color.Yellow);
                spriteBatch.DrawString(font1, "the memory unit untouched. You agree that after you", new Vector2(180, 280), Color.Yellow);
                spriteBatch.DrawString(font1, "have selected a memory unit that you will not remove", new Vector2(180, 300), Color.Yellow);
                spriteBatch.DrawString(font1, "it. Important data is written to the memory unit.", new Vector2(180, 320), Color.Yellow);
                spriteBatch.DrawString(font1, "Removing a memory unit could damage the memory", new Vector2(180, 340), Color.Yellow);
                spriteBatch.DrawString(font1, "unit. Our game does not support any game play that", new Vector2(180, 360), Color.Yellow);
                spriteBatch.DrawString(font1, "is not consistant to a normal Xbox Live Game", new Vector2(180, 380), Color.Yellow);
                spriteBatch.DrawString(font1, "Session.", new Vector2(180, 400), Color.Yellow);
                spriteBatch.DrawString(font1, "Thank You For Playing Our Game.", new Vector2(250, 440), Color.Green);

                spriteBatch.DrawString(font1, "<A> Agree     <B> Exit", new Vector2(300, 480), Color.Red);
            }
            else if(gameState == 14)
            {
                // Shown after Start on a pad without a Live profile; B on any pad returns to the
                // splash screen.
                spriteBatch.Draw(gameMenu.videoFrame, gameMenu.dimensions, Color.White);
                spriteBatch.DrawString(font1, "This controller does not contain a profile", new Vector2(225, 300), Color.Yellow);
                spriteBatch.DrawString(font1, "attached to an XBox Live Account.", new Vector2(255, 320), Color.Yellow);
                spriteBatch.DrawString(font1, "<B> Return to Menu Options", new Vector2(275, 400), Color.Red);
            }

            // One End closes the single Begin for whichever screen was drawn, after which
            // base.Draw lets components draw.
            spriteBatch.End();

            base.Draw(gameTime);
        }
    }
}
