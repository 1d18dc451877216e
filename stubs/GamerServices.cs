// Stand-in for the Xbox Live gamer services of XNA 3.1 (sign-in, the guide, trial mode and the
// marketplace), which MonoGame lacks and no registry serves. It holds only the members that the
// game calls. No purchase can happen here: the game always runs as the trial.
using System;
using System.Threading.Tasks;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    /// <summary>
    /// The game adds this component so that the guide and sign-in state stay current; the
    /// stand-in has nothing to update.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }

    /// <summary>
    /// The system guide. It opens no screen of its own, so it is never visible.
    /// </summary>
    public static class Guide
    {
        /// <summary>
        /// The game is unpaid, so it is the trial. Only a test's own call may change this.
        /// </summary>
        public static bool IsTrialMode { get; set; } = true;

        public static bool IsVisible
        {
            get { return false; }
        }

        /// <summary>
        /// How often the marketplace was asked for; no purchase follows.
        /// </summary>
        public static int MarketplaceRequests { get; private set; }

        public static void ShowMarketplace(PlayerIndex player)
        {
            MarketplaceRequests++;
        }

        /// <summary>
        /// The selector completes at once with the one storage device of this machine.
        /// </summary>
        public static IAsyncResult BeginShowStorageDeviceSelector(AsyncCallback callback, object state)
        {
            Task<StorageDevice> result = Task.FromResult(new StorageDevice());
            if (callback != null)
            {
                callback(result);
            }
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return ((Task<StorageDevice>)result).Result;
        }
    }

    /// <summary>
    /// The profile of a signed-in gamer; the game only checks that there is one.
    /// </summary>
    public class GamerProfile
    {
    }

    public class Gamer
    {
        /// <summary>
        /// One gamer is signed in on each pad.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers { get; } = new SignedInGamerCollection();

        public string Gamertag { get; protected set; }
    }

    /// <summary>
    /// A gamer signed in on a pad, by default to Live under the machine's user name.
    /// </summary>
    public class SignedInGamer : Gamer
    {
        public bool IsSignedInToLive { get; set; }

        public SignedInGamer()
        {
            Gamertag = Environment.UserName;
            IsSignedInToLive = true;
        }

        public GamerProfile GetProfile()
        {
            return new GamerProfile();
        }
    }

    /// <summary>
    /// The gamers by pad. A test may put another gamer on a pad.
    /// </summary>
    public class SignedInGamerCollection
    {
        private readonly SignedInGamer[] gamers = new SignedInGamer[4];

        public SignedInGamerCollection()
        {
            for (int i = 0; i < gamers.Length; i++)
            {
                gamers[i] = new SignedInGamer();
            }
        }

        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers[(int)index]; }
            set { gamers[(int)index] = value; }
        }
    }
}
