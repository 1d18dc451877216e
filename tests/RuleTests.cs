/*
 * Tests single classes by calling their methods directly instead of playing through input. Classes
 * that take a game share one TestGame built and played on first use, and helpers make a
 * ScoreCounter fed with awards, a SpeedGauge with a speed applied, and a HighScores run through
 * its storage steps in order and read from disk.
 */
using System;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Xunit;

namespace RockBlocks.Tests
{
    /// <summary>
    /// The rules the jobs rest on, class by class; the classes that load content get a game that
    /// has run its first frames.
    /// </summary>
    public class RuleTests
    {
        /// <summary>
        /// Shared by every test in the class and built only once, the first time Loaded is read.
        /// </summary>
        private static TestGame loaded;

        private static TestGame Loaded
        {
            get
            {
                if (loaded == null)
                {
                    loaded = new TestGame();
                    loaded.Play();
                }
                return loaded;
            }
        }

        /// <summary>
        /// Each award goes in as PlaceHolderArgs(false, false, false, award, 1); the 3 × 5 case
        /// below shows the score grows by the fourth argument times the fifth, so here by the award
        /// itself. The sender is null.
        /// </summary>
        private static ScoreCounter Counter(params int[] awards)
        {
            ScoreCounter counter = new ScoreCounter(Loaded);
            foreach (int award in awards)
            {
                counter.placeHolder_ScoreAchieved(null, new PlaceHolderArgs(false, false, false, award, 1));
            }
            return counter;
        }

        /// <summary>
        /// The speed is set and then applied with initiateSpeedChange, the same pair the gauge test
        /// uses before each cap check.
        /// </summary>
        private static SpeedGauge Speed(int speed)
        {
            SpeedGauge gauge = new SpeedGauge(Loaded);
            gauge.setSpeed(speed);
            gauge.initiateSpeedChange();
            return gauge;
        }

        /// <summary>
        /// A fresh HighScores runs setStorageDevice, checkStorageResults and getHighScores in that
        /// order, so comparing with it shows what was really written to disk.
        /// </summary>
        private static HighScores LoadedScores()
        {
            HighScores scores = new HighScores(PlayerIndex.One);
            scores.setStorageDevice();
            scores.checkStorageResults();
            scores.getHighScores();
            return scores;
        }

        [Fact]
        public void HighScoresRankFlipsBeforeScoreShiftDownKeepZeroOutAndReset()
        {
            // The loaded game picks its own data folder, so it is made before this test's folder.
            Assert.NotNull(Loaded);
            // A new random folder per run means no save file from an earlier run is found and the
            // defaults load; StorageDevice builds its folder under XDG_DATA_HOME when it is made,
            // which happens after this line.
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Path.GetTempPath(), "rockblocks-tests", Guid.NewGuid().ToString()));
            HighScores scores = LoadedScores();
            Assert.Equal(new[] { "JaldeZo", "TalriTix", null }, scores.saveGameData.player.Take(3));

            scores.setScoreCounter(Counter(500));
            scores.saveHighScores();
            // 500 ranks below 1000000 and above 1, pushing 1 and the zero after it down a slot.
            Assert.Equal(new uint[] { 1000000, 500, 1, 0 }, scores.saveGameData.score.Take(4));

            // One flip and a score of 0 would rank first, but a zero score never enters.
            ScoreCounter flipped = Counter(2000000000, 2000000000);
            scores.setScoreCounter(flipped);
            scores.saveHighScores();
            Assert.Equal(new uint[] { 1000000, 500, 1, 0 }, scores.saveGameData.score.Take(4));

            // Seven more points give a score of 7 with one flip, which outranks every zero-flip
            // entry, so it goes first whatever the other scores.
            flipped.placeHolder_ScoreAchieved(null, new PlaceHolderArgs(false, false, false, 7, 1));
            scores.saveHighScores();
            Assert.Equal(new uint[] { 7, 1000000, 500, 1 }, scores.saveGameData.score.Take(4));
            Assert.Equal(new[] { 1, 0, 0, 0 }, scores.saveGameData.flips.Take(4));
            Assert.Equal(new[] { Environment.UserName, "JaldeZo", Environment.UserName, "TalriTix" }, scores.saveGameData.player.Take(4));
            // A new load from disk matches the in-memory list, so each save was written.
            Assert.Equal(scores.saveGameData.score, LoadedScores().saveGameData.score);

            // Fewer flips rank below a higher score; with nobody signed in the entry is "No Name".
            Gamer.SignedInGamers[PlayerIndex.One] = null;
            scores.setScoreCounter(Counter(600));
            scores.saveHighScores();
            Gamer.SignedInGamers[PlayerIndex.One] = new SignedInGamer();
            // 600 with no flips sits below the flipped 7 and 1000000 and above 500.
            Assert.Equal(new uint[] { 7, 1000000, 600, 500, 1 }, scores.saveGameData.score.Take(5));
            Assert.Equal(new[] { Environment.UserName, "JaldeZo", "No Name", Environment.UserName }, scores.saveGameData.player.Take(4));

            // After the reset, a fresh load finds the default entries again.
            scores.resetData();
            scores.getHighScores();
            Assert.Equal(new[] { "JaldeZo", "TalriTix", null }, LoadedScores().saveGameData.player.Take(3));
        }

        [Fact]
        public void BlockColumnComesFromItsBottom()
        {
            // The three cases fit column = (545 − second argument) / 30 + 1: 545 gives 1, 395
            // gives 1 + 150 / 30 = 6 and 365 gives 1 + 180 / 30 = 7.
            Assert.Equal(1, new Block(1, 545, Color.Red, 1, Rectangle.Empty, 30).column);
            Assert.Equal(6, new Block(1, 395, Color.Red, 1, Rectangle.Empty, 30).column);
            Assert.Equal(7, new Block(1, 365, Color.Red, 1, Rectangle.Empty, 30).column);
        }

        [Fact]
        public void BlockClearsTheSameColourBlockBelowItInItsRowAndTellsAShapeMatch()
        {
            Block[] blocks = new Block[6];
            blocks[0] = new Block(2, 545, Color.Red, 1, Rectangle.Empty, 30);
            blocks[1] = new Block(3, 545, Color.Red, 1, Rectangle.Empty, 30);
            blocks[2] = new Block(2, 515, Color.Red, 2, Rectangle.Empty, 31);
            // detectCollision nulls matched blocks in the array it is given. Red at 515 over red
            // at 545 with the same first argument clears blocks[0]; the shapes differ (2 over 1),
            // so shapeDestruct stays false, and blocks[1], with first argument 3, is untouched.
            Assert.True(blocks[2].detectCollision(blocks));
            Assert.False(blocks[2].shapeDestruct);
            Assert.Null(blocks[0]);
            Assert.NotNull(blocks[1]);

            blocks[3] = new Block(3, 515, Color.Red, 1, Rectangle.Empty, 30);
            // Same colour with shape 1 over shape 1 sets shapeDestruct and clears blocks[1].
            Assert.True(blocks[3].detectCollision(blocks));
            Assert.True(blocks[3].shapeDestruct);
            Assert.Null(blocks[1]);

            blocks[4] = new Block(4, 545, Color.Blue, 1, Rectangle.Empty, 6);
            blocks[5] = new Block(4, 515, Color.Green, 1, Rectangle.Empty, 18);
            // Green over blue clears nothing, and the lower blue block has nothing beneath it.
            Assert.False(blocks[5].detectCollision(blocks));
            Assert.False(blocks[4].detectCollision(blocks));
        }

        [Fact]
        public void ScoreIsBaseTimesModAndRollsToZeroPast3999999999WithAFlip()
        {
            ScoreCounter counter = Counter();
            // Base 3 times mod 5 gives 15.
            counter.placeHolder_ScoreAchieved(null, new PlaceHolderArgs(false, true, false, 3, 5));
            Assert.Equal(15u, counter.getScore());
            counter.resetScore();
            // After a reset every display digit is frame 0.
            Assert.All(counter.actualDisplay, digit => Assert.Same(counter.videoFrames[0], digit));

            // Awards are int, so 3999999999, beyond int.MaxValue, takes two awards; one point more
            // rolls it to 0 and counts a flip.
            ScoreCounter top = Counter(1999999999, 2000000000);
            Assert.Equal(3999999999u, top.getScore());
            Assert.Equal(0, top.getFlips());
            top.placeHolder_ScoreAchieved(null, new PlaceHolderArgs(false, false, false, 1, 1));
            Assert.Equal(0u, top.getScore());
            Assert.Equal(1, top.getFlips());
        }

        [Fact]
        public void LevelFollowsTheScoreAndFlipsComeFirst()
        {
            LevelArea level = new LevelArea(Loaded);
            // 199999 is level 1 and 200000 level 2; 3999999999 is level 12 with frameId 11. Any
            // flips override the score: one gives 13 even at score 0, two give 14 at the top score
            // and seven give 15.
            level.determineLevel(199999, 0);
            Assert.Equal(1, level.currentLevel);
            level.determineLevel(200000, 0);
            Assert.Equal(2, level.currentLevel);
            level.determineLevel(3999999999, 0);
            Assert.Equal(12, level.currentLevel);
            Assert.Equal(11, level.frameId);
            level.determineLevel(0, 1);
            Assert.Equal(13, level.currentLevel);
            level.determineLevel(3999999999, 2);
            Assert.Equal(14, level.currentLevel);
            level.determineLevel(0, 7);
            Assert.Equal(15, level.currentLevel);
        }

        [Fact]
        public void MissesReachingTheSpeedRaiseTheWarningAndAHitClearsIt()
        {
            HitsAndMisses hits = new HitsAndMisses(Loaded);
            hits.setSpeedGauge(Speed(2));
            // At speed 2 one miss leaves no warning and the second raises it, with totalHits
            // reading 1; a hit then clears it, zeroes totalMisses and makes totalHits 2.
            hits.setHitSuccess(false);
            Assert.False(hits.warningZone);
            hits.setHitSuccess(false);
            Assert.True(hits.warningZone);
            Assert.Equal(1, hits.totalHits);
            hits.setHitSuccess(true);
            Assert.False(hits.warningZone);
            Assert.Equal(0, hits.totalMisses);
            Assert.Equal(2, hits.totalHits);
        }

        [Fact]
        public void GaugeCapsFollowTheSpeedFromTheStartingSpeedOn()
        {
            ShapeGauge shape = new ShapeGauge(Loaded);
            ColorGauge color = new ColorGauge(Loaded);
            // Before any speed gauge the caps are 50 for shape and 5 for colour, and one collision
            // takes the shape amount to 2.
            Assert.Equal(50, shape.maxAmountBasedSpeed);
            Assert.Equal(5, color.maxAmountBasedSpeed);
            shape.setCollision();
            Assert.Equal(2, shape.currentAmount);

            SpeedGauge speed = new SpeedGauge(Loaded);
            shape.setSpeedGauge(speed);
            color.setSpeedGauge(speed);
            speed.setSpeed(4);
            speed.initiateSpeedChange();
            // The caps fit shape = 5 × (11 − speed) and colour = 5 × speed: speed 4 gives 35 and
            // 20, speed 10 gives shape 5, and the defaults match speed 1.
            Assert.Equal(35, shape.maxAmountBasedSpeed);
            Assert.Equal(20, color.maxAmountBasedSpeed);
            speed.setSpeed(10);
            speed.initiateSpeedChange();
            Assert.Equal(5, shape.maxAmountBasedSpeed);
            for (int i = 0; i < 6; i++)
            {
                shape.setCollision();
            }
            // Six more collisions from 2 stop at the cap of 5.
            Assert.Equal(5, shape.currentAmount);
        }

        [Fact]
        public void TotalMultiplierIsTheProductShownInSevenDigits()
        {
            TotalMultiplier total = new TotalMultiplier(Loaded);
            HitsAndMisses hits = new HitsAndMisses(Loaded);
            ColorGauge color = new ColorGauge(Loaded);
            ShapeGauge shape = new ShapeGauge(Loaded);
            total.setSpeedGauge(Speed(3));
            total.setHitsAndMisses(hits);
            total.setColorGauge(color);
            total.setShapeGauge(shape);
            hits.setHitSuccess(true);
            color.setCollision();
            shape.setCollision();
            // Speed 3 times hit 2 times colour 2 times shape 2 is 24, shown as 2 and 4 in the last
            // two of the seven digits.
            Assert.Equal(3 * 2 * 2 * 2, total.getTheTotal());
            Assert.Same(total.videoFrames[2], total.actualDisplay[5]);
            Assert.Same(total.videoFrames[4], total.actualDisplay[6]);

            total.convertNumber(4235);
            Assert.Equal(new[] { 0, 0, 0, 4, 2, 3, 5 }, total.actualDisplay.Select(t => Array.IndexOf(total.videoFrames, t)));
            total.convertNumber(12345678);
            // An eight-digit number leaves the display as it was, still 0004235.
            Assert.Equal(new[] { 0, 0, 0, 4, 2, 3, 5 }, total.actualDisplay.Select(t => Array.IndexOf(total.videoFrames, t)));
        }

        [Fact]
        public void ABrokenEggSequenceStartsAgainOnTheBreakingBlock()
        {
            EasterEggs eggs = new EasterEggs(Loaded);
            GameTime time = new GameTime();
            // Two yellow shape 1 deposits start a run; the blue shape 4 block breaks it, and per
            // the assertions two blue deposits then set egg2 while egg7 stays unset. The default
            // GameTime carries zero times.
            eggs.depositEgg(1, Color.Yellow, time);
            eggs.depositEgg(1, Color.Yellow, time);
            eggs.depositEgg(4, Color.Blue, time);
            eggs.depositEgg(4, Color.Blue, time);
            Assert.False(eggs.egg7);
            Assert.True(eggs.egg2);
        }
    }
}
