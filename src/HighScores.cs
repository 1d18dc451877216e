using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.Xml.Serialization;
using System.IO;

namespace RockBlocks
{
    /// <summary>
    /// Keeps a twelve-entry high-score table in one save file on the chosen storage device and
    /// ranks the current game's score into it; the file is written whole on every save.
    /// </summary>
    public class HighScores
    {
        // Storage Result.
        private IAsyncResult storageResult;

        //Player Index.
        private PlayerIndex playerIndex;

        // The XML library uses this public struct to read and write the saved data.
        public struct SaveGameData
        {
            /// <summary>
            /// The three arrays are parallel: index i of player, score and flips is one table
            /// entry, and all must hold at least Count entries.
            /// </summary>
            public string[] player;
            public uint[] score;
            public int[] flips;
            /// <summary>
            /// Count drives the ranking and shift loops, so it must not exceed the length of the
            /// arrays read back from the file.
            /// </summary>
            public int Count;
        }
        public SaveGameData saveGameData;

        // Score Counter.
        private ScoreCounter scoreCounter;
        /// <summary>
        /// Updated from ScoreIncreased events and used only for ranking; the entry written still
        /// reads scoreCounter directly.
        /// </summary>
        private uint onGoingScore;
        private int onGoingFlips;

        //Reset Scores.
        private bool resetScores;

        // True while the table only holds the default entries.
        private bool fakeData;
      
        /// <summary>
        /// True once a connected device has been chosen; the selector is never shown again after
        /// that.
        /// </summary>
        public bool storageDeviceStatus { get; private set; }
        public bool menuStorageDeviceActive { get; private set; }
        public bool highScoresObtained { get; private set; }
        public bool scoreCounterStatus { get; private set; }
        /// <summary>
        /// Set when no device could be obtained, it was not connected during a load or save, or the
        /// save file could not be written, so the scores could not be kept on storage.
        /// </summary>
        public bool memoryJacked { get; private set; }
     
      
        public HighScores( PlayerIndex playerIndex )
        {
            saveGameData = new SaveGameData();
            saveGameData.player = new string[12];
            saveGameData.score = new uint[12];
            saveGameData.flips = new int[12];
            saveGameData.Count = 12;

            this.playerIndex = playerIndex;
            storageDeviceStatus = false;
            menuStorageDeviceActive = false;
            highScoresObtained = false;
            resetScores = false;
            fakeData = false;
            scoreCounterStatus = false;
            onGoingScore = 0;
            onGoingFlips = 0;
            storageDevice = null;
            memoryJacked = false;
        }

        public void setScoreCounter ( ScoreCounter scoreCounter )
        {
            scoreCounterStatus = true;
            this.scoreCounter = scoreCounter;
            // Subscribes on every call, so calling this twice with the same counter makes each
            // score change run the handler twice.
            this.scoreCounter.ScoreIncreased += new EventHandler ( scoreCounter_ScoreIncreased );

            // Seeds the ongoing values so a save made before the first event still ranks the
            // current totals.
            onGoingScore = scoreCounter.theScore;
            onGoingFlips = scoreCounter.scoreFlips;
        }

        void scoreCounter_ScoreIncreased ( object sender, EventArgs e )
        {
            // The handler relies on the sender raising ScoreCounterArgs; any other EventArgs makes
            // scArgs null and the next line throws.
            ScoreCounterArgs scArgs = e as ScoreCounterArgs;

            onGoingFlips = scArgs.scoreFlips;
            onGoingScore = scArgs.theScore;
        }


        public void setStorageDevice ()
        {
            if ( storageDeviceStatus == false )
            {
                // Only starts a new selector when none is pending, since a second
                // BeginShowStorageDeviceSelector while one is open fails.
                if ( ( storageResult == null ) || ( ( storageResult != null ) && storageResult.IsCompleted ) )
                {
                    menuStorageDeviceActive = true;
                    // The selector cannot open while the Guide is showing; the caller must call
                    // again on a later frame.
                    if ( Guide.IsVisible == false )
                    {
                        storageResult = Guide.BeginShowStorageDeviceSelector ( null, null );
                    }
                }
            }
        }
      

        public void setPlayerIndex ( PlayerIndex playerIndex )
        {
            this.playerIndex = playerIndex;
        }
      
      
        /// <summary>
        /// storageResult must already be set by setStorageDevice, otherwise this throws on a null
        /// result.
        /// </summary>
        public void checkStorageResults ()
        {
            if ( storageResult.IsCompleted )
            {
                try
                {
                    // EndShowStorageDeviceSelector throws if the user cancels or the selection
                    // fails; that outer path only flags memoryJacked.
                    storageDevice = Guide.EndShowStorageDeviceSelector ( storageResult );
                    try
                    {
                        // A device that is chosen but not connected leaves both flags unchanged,
                        // so the menu stays active.
                        if ( storageDevice.IsConnected )
                        {
                            menuStorageDeviceActive = false;
                            storageDeviceStatus = true;
                        }
                    }
                
                    catch
                    {
                        menuStorageDeviceActive = false;
                        storageDeviceStatus = false;
                    }              
                }

                catch { memoryJacked = true; }
            }
        }
   
        
        StorageDevice storageDevice = null;

        /// <summary>
        /// Needs storageDevice to be set first; every branch dereferences it.
        /// </summary>
        public void getHighScores ()
        {
            // To reset the scores, the save file is deleted first.
            if ( resetScores == true )
            {
                // deleteHighScoreData clears resetScores and calls back into this method, so the
                // load below then runs a second time.
                deleteHighScoreData();
            }

            // Check to make sure the device is connected
            if ( storageDevice.IsConnected )
            { 

                // The container name and file name must match those in saveHighScores and
                // deleteHighScoreData, or reset and load act on different files.
                StorageContainer container = storageDevice.OpenContainer ( "RockBlocks" );

                // Check for the file, and if it does not exist, then write the default scores.
                string fileName = Path.Combine ( container.Path, "rockblocks.sav" );

                if ( File.Exists ( fileName ) )
                {
                    try
                    {
                        // Read the data from the file
                        using ( FileStream stream = File.Open  ( fileName, FileMode.OpenOrCreate ) )
                        {
                            XmlSerializer serializer = new XmlSerializer ( typeof ( SaveGameData ) );
                            saveGameData = ( SaveGameData ) serializer.Deserialize ( stream );
                        }
                   
                    }
                    catch( Exception )
                    {
                        // A corrupt or unreadable file keeps the table as it was and still marks
                        // the scores as obtained.
                    }
                    // Ok now we dispose of the container again.
                    container.Dispose ();
                    highScoresObtained = true;
                }

                else
                {
                    container.Dispose ();
                    saveGameData = new SaveGameData();
                    saveGameData.player = new string[12];
                    saveGameData.score = new uint[12];
                    saveGameData.flips = new int[12];
                    saveGameData.Count = 12;
                    // No file yet: seed two default entries and write them out; fakeData keeps
                    // this save from ranking the current score into them.
                    saveGameData.player[0] = "JaldeZo";
                    saveGameData.score[0] = 1000000;
                    saveGameData.flips[0] = 0;

                    saveGameData.player[1] = "TalriTix";
                    saveGameData.score[1] = 1;
                    saveGameData.flips[1] = 0;
                    fakeData = true;

                    saveHighScores(); 
                }
            }

            else
            {
                // Without a device the same defaults are used in memory only; saveHighScores below
                // finds no device and sets memoryJacked again.
                saveGameData = new SaveGameData();
                saveGameData.player = new string[12];
                saveGameData.score = new uint[12];
                saveGameData.flips = new int[12];
                saveGameData.Count = 12;
                saveGameData.player[0] = "JaldeZo";
                saveGameData.score[0] = 1000000;
                saveGameData.flips[0] = 0;

                saveGameData.player[1] = "TalriTix";
                saveGameData.score[1] = 1;
                saveGameData.flips[1] = 0;
                fakeData = true;
                saveHighScores();
                memoryJacked = true;
            }

        }


        /// <summary>
        /// Ranks the ongoing score into the table and then rewrites the whole file. Example: flips
        /// 3, score 500 against entries (flips 2, score 900) puts the new entry at index 0, because
        /// more flips wins before the score is compared.
        /// </summary>
        public void saveHighScores ()
        {
            int indexToSaveAt = -1;
            // Default data is only written out, never ranked against.
            if ( fakeData == false )
            {
                // So go through and check each index of the saved high-score info.
                for ( int i = 0; i < saveGameData.Count; i++ )
                {
                    // If the player got more flips, the score doesn't matter.
                    if ( onGoingFlips > saveGameData.flips[i] )
                    {
                        indexToSaveAt = i;
                        break;
                    }

                    // With equal flips the score decides; ties do not displace an existing entry.
                    if ( onGoingFlips == saveGameData.flips[i] && onGoingScore > saveGameData.score[i] )
                    {
                        indexToSaveAt = i;
                        break;
                    }
                }

                // A score of zero is never saved.
                if ( onGoingScore < 1 )
                {
                    // A zero score never enters the table, even when its flips would rank it.
                    indexToSaveAt = -1;
                }

                if ( indexToSaveAt > -1 )
                {

                    // Push the lower entries down by one.
                    for ( int i = ( saveGameData.Count - 1 ); i > indexToSaveAt; i-- )
                    {
                        // The shift runs from the bottom up so each entry is copied before it is
                        // overwritten; the last entry drops off.
                        saveGameData.player[i] = saveGameData.player[i - 1];
                        saveGameData.score[i] = saveGameData.score[i - 1];
                        saveGameData.flips[i] = saveGameData.flips[i - 1];
                    }

                    string gamerName = "No Name";


                    try
                    {
                        // Reading the signed-in gamer can throw when no gamer is signed in at
                        // playerIndex; the entry is then saved as "No Name".
                        GamerProfile profile = Gamer.SignedInGamers[this.playerIndex].GetProfile ();
                        if ( profile == null )
                        {
                            gamerName = "No Name";
                        }
                        else
                        {
                            gamerName = Gamer.SignedInGamers[this.playerIndex].Gamertag;
                        }
                    }
                    catch ( Exception )
                    {
                    }

                    saveGameData.player[indexToSaveAt] = gamerName;
                    // Stored from scoreCounter rather than the ongoing values, so
                    // setScoreCounter must have been called before any ranked save.
                    saveGameData.score[indexToSaveAt] = scoreCounter.theScore;
                    saveGameData.flips[indexToSaveAt] = scoreCounter.scoreFlips;
                }
            }

            // Now it's time to save the data to the storage device.
            // Check to make sure the device is connected
            if ( storageDevice.IsConnected )
            {
                // Get the Storage Container for saving the settings:
                StorageContainer container = storageDevice.OpenContainer ( "RockBlocks" );

                string fileName = Path.Combine ( container.Path, "rockblocks.sav" );

                // Save the data to our file
                try
                {
                    // write the data to the file
                    using ( FileStream stream = File.Open ( fileName, FileMode.Create ) )
                    {
                        XmlSerializer serializer = new XmlSerializer ( typeof ( SaveGameData ) );
                        serializer.Serialize ( stream, saveGameData );
                    }
                }

                catch ( Exception )
                {
                    memoryJacked = true;
                }

                // Ok, we're done with the saving, so make sure we dispose of the container.
                container.Dispose ();

                // Cleared after the write, so the next save ranks real scores against the
                // defaults.
                fakeData = false;
            }

            else
            {
                fakeData = false;
                memoryJacked = true;
            }
        }


        // If the Storage Device is connected, the save file is deleted and the scores reloaded.
        private void deleteHighScoreData ()
        {
            // Check to make sure the device is connected
            if ( storageDevice.IsConnected )
            {
                StorageContainer container = storageDevice.OpenContainer ( "RockBlocks" );
                string fileName = Path.Combine ( container.Path, "rockblocks.sav" );

                if ( File.Exists ( fileName ) )
                {
                    File.Delete ( fileName );
                }
                container.Dispose ();
                resetScores = false;
                // resetScores is cleared before the recursive call, otherwise getHighScores would
                // delete again without end.
                getHighScores();
            }

            else
            {
                resetScores = false;
                getHighScores ();
                memoryJacked = true;
            }
        }

        /// <summary>
        /// Only flags the reset; the file is deleted on the next getHighScores.
        /// </summary>
        public void resetData ()
        {
            resetScores = true;
        }

        /// <summary>
        /// Clears the values used for ranking so a finished game is not ranked again on the next
        /// save.
        /// </summary>
        public void resetOngoing ()
        {
            onGoingFlips = 0;
            onGoingScore = 0;
        }
    }
}
