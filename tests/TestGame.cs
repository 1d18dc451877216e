/*
 * Runs the RockBlocks game under xUnit as a scripted player, with no test parallelisation so that
 * the static pad, guide and gamer state are shared by one game at a time. Each TestGame queues
 * steps through chained builders (Do, Wait, Press, Choose, Strike and others), and Update tries
 * the current step once per frame. Rock draws come from a queue filled by Rocks, and private game
 * fields are read and written through reflection. Each game gets a fresh temporary data folder, so
 * its saves start empty and can be read back with SaveFile.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace RockBlocks.Tests
{
    /// <summary>
    /// Runs the game with a virtual SDL game controller on pad one and a script of steps, one step
    /// tried per update: a step that returns true is done, and the game exits after the last.
    /// Games are kept, not disposed: a disposed game's GL context crashes the next game's.
    /// </summary>
    public class TestGame : RockBlocksGame
    {
        /// <summary>
        /// SDL game controller button indices, in SDL's own order, for Press, Release and Tap.
        /// </summary>
        public const int A = 0, B = 1, X = 2, Y = 3, Back = 4, Start = 6, LeftShoulder = 9, Up = 11, Down = 12;
        /// <summary>
        /// SDL game controller axis indices, for Pull.
        /// </summary>
        public const int LeftTrigger = 4, RightTrigger = 5;
        /// <summary>
        /// Colour values for Rocks; like every value there, each is queued minus one, so Yellow
        /// becomes a draw of 0.
        /// </summary>
        public const int Yellow = 1, Red = 2, Green = 3, Blue = 4;

        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickAttachVirtual(int type, int axes, int buttons, int hats);
        [DllImport("libSDL2-2.0.so.0")] static extern IntPtr SDL_JoystickOpen(int index);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualButton(IntPtr joystick, int button, byte value);
        [DllImport("libSDL2-2.0.so.0")] static extern int SDL_JoystickSetVirtualAxis(IntPtr joystick, int axis, short value);

        /// <summary>
        /// The virtual pad is attached once per process and is reused by every later game.
        /// </summary>
        private static IntPtr pad;
        private static readonly List<TestGame> games = new List<TestGame>();
        private readonly List<Func<bool>> steps = new List<Func<bool>>();
        private readonly Queue<int> draws = new Queue<int>();
        private int step;
        public int Frames { get; private set; }
        public bool ScriptDone { get; private set; }
        /// <summary>What the script noted on its way, in order.</summary>
        public readonly List<object> Notes = new List<object>();
        /// <summary>Added to the game time that the game sees.</summary>
        public TimeSpan Skip;
        public readonly string StorageFolder;

        public TestGame()
        {
            IsFixedTimeStep = false;
            if (pad == IntPtr.Zero)
            {
                // Attaches a device with 6 axes, 15 buttons and no hats, then opens it by the
                // index that the attach call returns.
                pad = SDL_JoystickOpen(SDL_JoystickAttachVirtual(1, 6, 15, 0));
            }
            // Releases every button and both triggers, so that nothing held at the end of an
            // earlier game carries over.
            for (int i = 0; i < 15; i++)
            {
                SDL_JoystickSetVirtualButton(pad, i, 0);
            }
            SDL_JoystickSetVirtualAxis(pad, LeftTrigger, 0);
            SDL_JoystickSetVirtualAxis(pad, RightTrigger, 0);
            games.Add(this);
            // The guide and the signed-in gamers are static, so whatever an earlier test changed
            // is reset here.
            Guide.IsTrialMode = true;
            Gamer.SignedInGamers[PlayerIndex.One] = new SignedInGamer();
            string data = Path.Combine(Path.GetTempPath(), "rockblocks-tests", Guid.NewGuid().ToString());
            // The storage device resolves its folder from this variable when it is created, so
            // each game saves under its own new folder, which StorageFolder mirrors.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", data);
            StorageFolder = Path.Combine(data, "StorageDevice");
            // Done as the first step, in the first update, so that it replaces whatever generator
            // the game holds by then.
            Do(() => Set("randomNumberGenerator", new ScriptedRandom(draws)));
        }

        public int State { get { return Get<int>("gameState"); } }
        public Rock Rock { get { return Get<Rock>("rock"); } }
        public uint Score { get { return Get<ScoreCounter>("scoreCounter").theScore; } }

        public T Get<T>(string field)
        {
            return (T)Field(field).GetValue(this);
        }

        public void Set(string field, object value)
        {
            Field(field).SetValue(this, value);
        }

        private static FieldInfo Field(string name)
        {
            // Looks only at RockBlocksGame's private instance fields; an unknown name gives null,
            // which makes Get and Set throw.
            return typeof(RockBlocksGame).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        public HighScores.SaveGameData SaveFile()
        {
            // Throws if the game has not yet written a save.
            using (FileStream stream = File.OpenRead(Path.Combine(StorageFolder, "RockBlocks", "rockblocks.sav")))
            {
                return (HighScores.SaveGameData)new XmlSerializer(typeof(HighScores.SaveGameData)).Deserialize(stream);
            }
        }

        /// <summary>The next rocks, each a row 1..11, a colour and a shape 1..6.</summary>
        public TestGame Rocks(params int[] rowColorShape)
        {
            for (int i = 0; i < rowColorShape.Length; i++)
            {
                // For example, Rocks(3, Red, 2) queues 2, 1, 1.
                draws.Enqueue(rowColorShape[i] - 1);
            }
            return this;
        }

        public TestGame Then(Func<bool> done) { steps.Add(done); return this; }
        public TestGame Do(Action action) { return Then(() => { action(); return true; }); }
        public TestGame Note(Func<object> value) { return Do(() => Notes.Add(value())); }
        /// <summary>
        /// The step is tried once per frame, so Wait(3) passes on its third try; zero or less
        /// passes on the first.
        /// </summary>
        public TestGame Wait(int frames) { int left = frames; return Then(() => --left <= 0); }
        /// <summary>
        /// The button stays held for the three frames after the frame that pressed it.
        /// </summary>
        public TestGame Press(int button) { return Do(() => SDL_JoystickSetVirtualButton(pad, button, 1)).Wait(3); }
        public TestGame Release(int button) { return Do(() => SDL_JoystickSetVirtualButton(pad, button, 0)).Wait(3); }
        public TestGame Tap(int button) { return Press(button).Release(button); }
        public TestGame Pull(int trigger, short value) { return Do(() => SDL_JoystickSetVirtualAxis(pad, trigger, value)).Wait(3); }

        /// <summary>From the start through the agreement and the splash to the menu, ready for input.</summary>
        public TestGame ToMenu()
        {
            return Then(() => State == 13).Tap(A).Then(() => Get<bool>("gameReadyToPlay")).Tap(Start)
                .Then(() => State == 3 && Get<int>("loadingCountDown") == 300);
        }

        /// <summary>Moves the menu cursor down to an entry and selects it.</summary>
        public TestGame Choose(int entry)
        {
            int t = 0;
            return Then(() =>
            {
                // Only checked when t is a multiple of 6, when Down has been released for three
                // frames and the cursor has settled.
                if (t % 6 == 0 && Get<int>("menuOptionsCurrent") == entry)
                {
                    return true;
                }
                // Holds Down for three frames and releases it for three, giving one cursor move
                // every six frames.
                SDL_JoystickSetVirtualButton(pad, Down, (byte)(t++ % 6 < 3 ? 1 : 0));
                return false;
            }).Tap(A);
        }

        /// <summary>Holds a colour and strums once the rock's centre has come down to y.</summary>
        public TestGame Strike(int button, int y)
        {
            // The colour is held before the rock comes down, and a tap on Down strums while it is
            // held.
            return Press(button).Then(() => Rock != null && Rock.isAlive && Rock.dimensions.Center.Y >= y).Tap(Down).Release(button);
        }

        /// <summary>Waits for the next rock to land.</summary>
        public TestGame Land()
        {
            // Waits first for a live rock, so that a rock that has already landed is not counted.
            return Then(() => Rock != null && Rock.isAlive).Then(() => !Rock.isAlive);
        }

        public TestGame Play()
        {
            Run();
            return this;
        }

        protected override void Update(GameTime gameTime)
        {
            Frames++;
            if (step < steps.Count)
            {
                // A step that returns false is tried again on the next frame.
                if (steps[step]())
                {
                    step++;
                }
            }
            else
            {
                // Reached only once every step has returned true.
                ScriptDone = true;
                Exit();
            }
            // Ends a stuck script after 30000 frames; ScriptDone then stays false.
            if (Frames > 30000)
            {
                Exit();
            }
            // Only the total time is shifted by Skip; the elapsed time of the frame is passed on
            // unchanged.
            base.Update(new GameTime(gameTime.TotalGameTime + Skip, gameTime.ElapsedGameTime));
        }

        /// <summary>Draws the queued values first, then random ones.</summary>
        private class ScriptedRandom : Random
        {
            private readonly Queue<int> draws;

            public ScriptedRandom(Queue<int> draws)
            {
                this.draws = draws;
            }

            public override int Next(int maxValue)
            {
                // A queued value is returned whatever maxValue is; once the queue is empty, draws
                // are random.
                return draws.Count > 0 ? draws.Dequeue() : base.Next(maxValue);
            }
        }
    }
}
