/*
 * Plays the game end to end: each test builds a TestGame, chains steps on it (conditions to wait
 * for, button and trigger input, code to run, values to note), calls Play, then compares g.Notes,
 * the noted values in order, and sometimes the save file read back. Rocks calls, made before the
 * script, set up the rocks that play will use. Gamer.SignedInGamers, Guide.IsTrialMode and
 * Guide.MarketplaceRequests are static, so a change one test makes is seen by tests that run after
 * it unless it is put back.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Xunit;
using static RockBlocks.Tests.TestGame;

namespace RockBlocks.Tests
{
    /// <summary>
    /// One test a job, played through the game with the virtual controller.
    /// </summary>
    public class GameTests
    {
        /// <summary>
        /// Writes a save file whose only filled entry is slot 0, so a test can tell the player's
        /// data from the two default entries the game writes on its own. It is serialized as XML of
        /// HighScores.SaveGameData, the type that g.SaveFile() returns.
        /// </summary>
        private static void WriteSave(TestGame g, string name, int flips, uint score)
        {
            HighScores.SaveGameData data = new HighScores.SaveGameData();
            data.player = new string[12];
            data.score = new uint[12];
            data.flips = new int[12];
            // Count matches the 12-slot arrays; the other 11 slots keep null names and zero scores
            // and flips.
            data.Count = 12;
            data.player[0] = name;
            data.flips[0] = flips;
            data.score[0] = score;
            // File.Create does not make missing folders, so the RockBlocks folder is made first;
            // CreateDirectory does nothing when it already exists.
            Directory.CreateDirectory(Path.Combine(g.StorageFolder, "RockBlocks"));
            using (FileStream stream = File.Create(Path.Combine(g.StorageFolder, "RockBlocks", "rockblocks.sav")))
            {
                new XmlSerializer(typeof(HighScores.SaveGameData)).Serialize(stream, data);
            }
        }

        [Fact]
        public void IntroShowsBothLogosThenTheAgreementWhoseAGoesToTheSplash()
        {
            TestGame g = new TestGame();
            bool studioLogo = false;
            // The condition ORs in whether State is 1 each time it is checked, so a single check
            // that sees state 1 is enough, and it returns true once State reaches 13; the tap
            // after that must leave State at 2.
            g.Then(() => { studioLogo |= g.State == 1; return g.State == 13; }).Tap(A).Play();
            Assert.True(studioLogo);
            Assert.Equal(2, g.State);
        }

        [Fact]
        public void AgreementBExits()
        {
            TestGame g = new TestGame();
            // After the tap the 60-frame wait is expected not to complete: ScriptDone stays false
            // and State is still 13 when Play returns.
            g.Then(() => g.State == 13).Tap(B).Wait(60).Play();
            Assert.False(g.ScriptDone);
            Assert.Equal(13, g.State);
        }

        [Fact]
        public void SplashStartNeedsALiveProfileAndBackShowsThePurchaseScreen()
        {
            TestGame g = new TestGame();
            // SignedInGamer defaults to signed in to Live, so the flag is cleared by hand to make
            // a gamer without Live.
            SignedInGamer silver = new SignedInGamer();
            silver.IsSignedInToLive = false;
            // With that gamer on pad One, Start gives State 14 and the next tap 2; a fresh
            // signed-in gamer then lets Start reach 3, and once loadingCountDown reads 300 two
            // Back taps lead to 12. The default gamer is put back before the end because
            // SignedInGamers is shared with later tests.
            g.Then(() => g.State == 13).Tap(A).Then(() => g.Get<bool>("gameReadyToPlay"))
                .Do(() => Gamer.SignedInGamers[PlayerIndex.One] = silver).Tap(Start).Note(() => g.State)
                .Tap(B).Note(() => g.State)
                .Do(() => Gamer.SignedInGamers[PlayerIndex.One] = new SignedInGamer()).Tap(Start).Note(() => g.State)
                .Then(() => g.Get<int>("loadingCountDown") == 300).Tap(Back).Tap(Back).Note(() => g.State).Play();
            Assert.Equal(new object[] { 14, 2, 3, 12 }, g.Notes);
        }

        [Fact]
        public void MenuLoadsTheScoresWrapsAndSelectsOnRelease()
        {
            TestGame g = new TestGame();
            // Up notes 9 and two Downs then note 1 (9, 0, 1), so the option index wraps both ways;
            // while the button is held State stays 3, and only the release moves it to 10.
            g.ToMenu().Tap(Up).Note(() => g.Get<int>("menuOptionsCurrent")).Tap(Down).Tap(Down)
                .Note(() => g.Get<int>("menuOptionsCurrent"))
                .Press(A).Note(() => g.State).Release(A).Note(() => g.State)
                .Tap(B).Tap(Back).Note(() => g.State).Play();
            Assert.Equal(new object[] { 9, 1, 3, 10, 2 }, g.Notes);
            // Reaching the menu leaves a save file with the two default entries, scored 1000000
            // and 1, and an empty third slot.
            HighScores.SaveGameData saved = g.SaveFile();
            Assert.Equal(new[] { "JaldeZo", "TalriTix", null }, saved.player.Take(3));
            Assert.Equal(new uint[] { 1000000, 1, 0 }, saved.score.Take(3));
        }

        [Fact]
        public void PlayStrikesRocksClearsMatchesEndsOnAFullStackAndSavesTheScore()
        {
            TestGame g = new TestGame();
            // A blue rock to strike, a red colour match, a green shape match, then six blocks of
            // alternating colours in row 4.
            g.Rocks(1, Blue, 1, 2, Red, 1, 2, Red, 2, 3, Green, 3, 3, Green, 3);
            for (int i = 0; i < 6; i++)
            {
                g.Rocks(4, i % 2 == 0 ? Yellow : Red, 1);
            }
            // Score reads 2 after the strike, 12 after two landings and 312 after two more, while
            // bottom[2] reads 545. Once gameOver holds, the rock is in row 4 and State goes 4, 4,
            // 5 across the two taps.
            g.ToMenu().Choose(0).Strike(X, 410).Note(() => g.Score).Land().Land().Note(() => g.Score)
                .Note(() => g.Get<GameMap>("gameMap").bottom[2]).Land().Land().Note(() => g.Score)
                .Then(() => g.Get<bool>("gameOver")).Note(() => g.Rock.row).Tap(A).Note(() => g.State).Tap(A).Note(() => g.State).Play();
            // 1 point times 2 hits, 5 times colour 2, 50 times colour 3 and shape 2; the first A
            // only acknowledges the end screen.
            Assert.Equal(new object[] { 2u, 12u, 545, 312u, 4, 4, 5 }, g.Notes);
            // 312 ranks between 1000000 and 1, so the player's entry takes slot 1 and the second
            // default entry moves down to slot 2.
            HighScores.SaveGameData saved = g.SaveFile();
            Assert.Equal(Environment.UserName, saved.player[1]);
            Assert.Equal(312u, saved.score[1]);
            Assert.Equal("TalriTix", saved.player[2]);
        }

        [Fact]
        public void SpeedMenuChangesTheSpeedWithWrapAndAApplies()
        {
            TestGame g = new TestGame();
            SpeedGauge speed = null;
            // The gauge is read ten frames into play. Down proposes 10 and three Ups take it 10,
            // 1, 2, 3, so the proposal wraps both ways; currentSpeed stays 1 until the tap applies
            // 3, which also leaves gamePaused false. The last three steps move the applied speed
            // from 3 to 4.
            g.ToMenu().Choose(0).Wait(10).Do(() => speed = g.Get<SpeedGauge>("speedGauge"))
                .Pull(RightTrigger, 32767).Pull(RightTrigger, 0).Note(() => speed.displayMessage)
                .Tap(Down).Note(() => speed.proposedSpeed).Tap(Up).Tap(Up).Tap(Up).Note(() => speed.currentSpeed)
                .Tap(A).Note(() => speed.currentSpeed).Note(() => g.Get<bool>("gamePaused"))
                .Tap(LeftShoulder).Tap(Up).Tap(A).Note(() => speed.currentSpeed).Play();
            Assert.Equal(new object[] { true, 10, 1, 3, false, 4 }, g.Notes);
        }

        [Fact]
        public void PauseMenuContinuesRecordsAndQuits()
        {
            TestGame g = new TestGame();
            // The first game's second rock takes the middle one.
            g.Rocks(1, Blue, 1, 1, Blue, 1, 1, Blue, 1);
            // Start sets gamePausedMenu and the next tap clears it; later, Down then A and Up then
            // A pick two different items, and each notes State 5.
            g.ToMenu().Choose(0).Wait(10).Tap(Start).Note(() => g.Get<bool>("gamePausedMenu")).Tap(A)
                .Note(() => g.Get<bool>("gamePausedMenu")).Strike(X, 410)
                .Tap(Start).Tap(Down).Tap(A).Note(() => g.State).Tap(B)
                .Choose(0).Wait(10).Strike(X, 410).Tap(Start).Tap(Up).Tap(A).Note(() => g.State).Play();
            Assert.Equal(new object[] { true, false, 5, 5 }, g.Notes);
            // Record Score and Quit saved the first game's 2 points; Quit saved nothing.
            HighScores.SaveGameData saved = g.SaveFile();
            Assert.Equal(new[] { "JaldeZo", Environment.UserName, "TalriTix", null }, saved.player.Take(4));
        }

        [Fact]
        public void BackTogglesTheHelpOverlayButNotDuringAChord()
        {
            TestGame g = new TestGame();
            // The third toggle is tried while the button from Press is still held, and the overlay
            // stays off.
            g.ToMenu().Choose(0).Wait(10).Tap(Back).Note(() => g.Get<bool>("inGameHelpOn"))
                .Tap(Back).Note(() => g.Get<bool>("inGameHelpOn"))
                .Press(A).Tap(Back).Note(() => g.Get<bool>("inGameHelpOn")).Play();
            Assert.Equal(new object[] { true, false, false }, g.Notes);
        }

        [Fact]
        public void SpeedPlayStartsAtFiveAndShowsLeaderAndChallenger()
        {
            TestGame g = new TestGame();
            g.Rocks(1, Blue, 1);
            for (int i = 0; i < 6; i++)
            {
                g.Rocks(4, i % 2 == 0 ? Yellow : Red, 1);
            }
            // Choose(5) starts at speed 5 with no speed menu steps; with the same six alternating
            // row 4 blocks as the strike test, the script waits for gameOver, when oldScore is
            // still 0, and B then gives State 3.
            g.ToMenu().Choose(5).Wait(10).Note(() => g.Get<SpeedGauge>("speedGauge").currentSpeed)
                .Strike(X, 410).Then(() => g.Get<bool>("gameOver"))
                .Note(() => g.Get<uint>("oldScore")).Note(() => g.Get<uint>("newScore")).Tap(B).Note(() => g.State).Play();
            // The strike scores 1 point times speed 5 and 2 hits.
            Assert.Equal(new object[] { 5, 0u, 10u, 3 }, g.Notes);
        }

        [Fact]
        public void EndlessPlayClearsAFullBoardAndKeepsToSpeedsOneToFour()
        {
            TestGame g = new TestGame();
            for (int i = 0; i < 5; i++)
            {
                g.Rocks(4, i % 2 == 0 ? Yellow : Red, 1);
            }
            // The third red shape 5 miss raises egg 4 in the frame that it overflows row 4.
            g.Rocks(1, Red, 5, 2, Red, 5, 4, Red, 5);
            g.ToMenu().Choose(6).Wait(10).Pull(RightTrigger, 32767).Pull(RightTrigger, 0);
            for (int i = 0; i < 4; i++)
            {
                g.Tap(Up);
            }
            // Four Ups end at proposal 1 and one Down then applies 4, so in this mode the speed
            // wraps within 1 to 4 instead of 1 to 10. After eight landings and two frames the game
            // is still running, no block is left and bottom[4] reads 545.
            g.Note(() => g.Get<SpeedGauge>("speedGauge").proposedSpeed).Tap(Down).Tap(A)
                .Note(() => g.Get<SpeedGauge>("speedGauge").currentSpeed)
                .Land().Land().Land().Land().Land().Land().Land().Land().Wait(2)
                .Note(() => g.Get<bool>("gameOver")).Note(() => g.Get<Block[]>("blocks").Count(b => b != null))
                .Note(() => g.Get<GameMap>("gameMap").bottom[4]).Play();
            Assert.Equal(new object[] { 1, 4, false, 0, 545 }, g.Notes);
        }

        [Fact]
        public void HighScoresShowTheSaveFileAndBReturns()
        {
            TestGame g = new TestGame();
            WriteSave(g, "Ann", 2, 77);
            // State 5 shows the name that WriteSave put in slot 0, so the screen reads the file
            // and not the defaults.
            g.ToMenu().Choose(2).Note(() => g.State).Note(() => g.Get<HighScores>("highScores").saveGameData.player[0])
                .Tap(B).Note(() => g.State).Play();
            Assert.Equal(new object[] { 5, "Ann", 3 }, g.Notes);
        }

        [Fact]
        public void HowToPlayPagesAndBReturnsToPageOne()
        {
            TestGame g = new TestGame();
            // Read through a lambda so each Note sees the current page of the live HowToPlay
            // object.
            Func<object> page = () => g.Get<HowToPlay>("howToPlay").currentFrameId;
            g.ToMenu().Choose(1).Tap(Down).Note(page);
            for (int i = 0; i < 14; i++)
            {
                g.Tap(Up);
            }
            // Fourteen Ups from the noted page 1 reach 15 and one more wraps to 1; after a further
            // Up, B sets the page back to 1 and returns to State 3.
            g.Note(page).Tap(Up).Note(page).Tap(Up).Tap(B).Note(page).Note(() => g.State).Play();
            Assert.Equal(new object[] { 1, 15, 1, 1, 3 }, g.Notes);
        }

        [Fact]
        public void VolumesMoveByOnePercentClampedAndSfxPlaysATestSound()
        {
            TestGame g = new TestGame();
            // Looked up on each call, so the snapshot and the later check each see the array as it
            // is at that moment.
            Func<SoundEffectInstance[]> pool = () => g.Get<SoundEffectInstance[]>("soundEffectInstances");
            SoundEffectInstance[] before = null;
            // Music volume goes 0.5 to 0.51 on Up; at 1.0 an Up stays 1.0 and a Down gives 0.99.
            // Rounding to three places lets float steps compare equal. The pool is copied before
            // the tap, so any non-null instance missing from the copy was started by it.
            g.Do(() => MediaPlayer.Volume = 0.5f).ToMenu().Choose(3).Tap(Up).Note(() => Math.Round(MediaPlayer.Volume, 3))
                .Do(() => MediaPlayer.Volume = 1.0f).Tap(Up).Note(() => Math.Round(MediaPlayer.Volume, 3))
                .Tap(Down).Note(() => Math.Round(MediaPlayer.Volume, 3)).Tap(B).Note(() => g.State)
                .Choose(4).Tap(Up).Tap(Down).Note(() => Math.Round(SoundEffect.MasterVolume, 3))
                .Do(() => before = (SoundEffectInstance[])pool().Clone()).Tap(A)
                .Note(() => pool().Any(s => s != null && !before.Contains(s))).Tap(B).Note(() => g.State).Play();
            Assert.Equal(new object[] { 0.51, 1.0, 0.99, 3, 0.99, true, 3 }, g.Notes);
        }

        [Fact]
        public void ResetHighScoresDeletesOnAAndCancelsOnB()
        {
            TestGame g = new TestGame();
            WriteSave(g, "Ann", 2, 77);
            // Choose(7) shows State 9 and B cancels to 3 with the written name still first. On the
            // second try the file already holds the default first entry while the button is held,
            // so the reset acts on press; after release State is 3 and the in-memory scores match
            // the file.
            g.ToMenu().Choose(7).Note(() => g.State).Tap(B).Note(() => g.State).Note(() => g.SaveFile().player[0])
                .Choose(7).Press(A).Note(() => g.SaveFile().player[0]).Release(A).Wait(10).Note(() => g.State)
                .Note(() => g.Get<HighScores>("highScores").saveGameData.player[0]).Play();
            Assert.Equal(new object[] { 9, 3, "Ann", "JaldeZo", 3, "JaldeZo" }, g.Notes);
        }

        [Fact]
        public void CreditsReturnOnB()
        {
            TestGame g = new TestGame();
            // Credits show State 6 and B returns to 3.
            g.ToMenu().Choose(8).Note(() => g.State).Tap(B).Note(() => g.State).Play();
            Assert.Equal(new object[] { 6, 3 }, g.Notes);
        }

        [Fact]
        public void QuitShowsThePurchaseScreenAndExitsOnceTheTrialHasEnded()
        {
            TestGame g = new TestGame();
            // Choose(9) reaches State 12; once IsTrialMode is set false, the script does not reach
            // its end within 60 frames.
            g.ToMenu().Choose(9).Note(() => g.State).Wait(10).Do(() => Guide.IsTrialMode = false).Wait(60).Play();
            Assert.Equal(new object[] { 12 }, g.Notes);
            Assert.False(g.ScriptDone);
        }

        [Fact]
        public void TrialEndsAfterFiveMinutesWithAForTheMarketplaceAndBToExit()
        {
            TestGame g = new TestGame();
            // MarketplaceRequests is static and counts across every test, so the baseline is read
            // first and only growth is checked.
            int asked = Guide.MarketplaceRequests;
            // Setting Skip to five minutes leads, two frames later, to State 12; a tap then raises
            // the request count without leaving 12, and after B the script does not finish.
            g.ToMenu().Do(() => g.Skip = TimeSpan.FromMinutes(5)).Wait(2).Note(() => g.State)
                .Tap(A).Note(() => Guide.MarketplaceRequests > asked).Note(() => g.State).Tap(B).Wait(60).Play();
            Assert.Equal(new object[] { 12, true, 12 }, g.Notes);
            Assert.False(g.ScriptDone);
        }

        [Fact]
        public void RemovedMemoryUnitLeadsToItsScreenOnTheNextSave()
        {
            TestGame g = new TestGame();
            // The whole storage folder is deleted during play before the pause menu item that
            // saves is chosen; State 11 follows and Back moves to 12.
            g.ToMenu().Choose(0).Wait(10).Do(() => Directory.Delete(g.StorageFolder, true)).Tap(Start).Tap(Down).Tap(A)
                .Note(() => g.State).Tap(Back).Note(() => g.State).Play();
            Assert.Equal(new object[] { 11, 12 }, g.Notes);
        }

        [Fact]
        public void ThreeYellowShapeOneMissesClearTheBoardAndScore50000()
        {
            TestGame g = new TestGame();
            g.Rocks(1, Yellow, 1, 2, Yellow, 1, 3, Yellow, 1);
            // Two landings leave two blocks; the third yellow shape 1 landing, two frames later,
            // empties the board and scores 50000.
            g.ToMenu().Choose(0).Land().Land().Note(() => g.Get<Block[]>("blocks").Count(b => b != null))
                .Land().Wait(2).Note(() => g.Score).Note(() => g.Get<Block[]>("blocks").Count(b => b != null)).Play();
            Assert.Equal(new object[] { 2, 50000u, 0 }, g.Notes);
        }

        [Fact]
        public void YellowStrumWithTheRockAtTheBlueStringLeavesItFalling()
        {
            TestGame g = new TestGame();
            g.Rocks(1, Yellow, 1);
            // Strike(Y, 420) neither scores nor removes the rock.
            g.ToMenu().Choose(0).Strike(Y, 420).Note(() => g.Rock.isAlive).Note(() => g.Score).Play();
            Assert.Equal(new object[] { true, 0u }, g.Notes);
        }
    }
}
