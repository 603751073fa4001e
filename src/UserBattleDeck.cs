using System.Linq;
using System.Collections.Generic;

/// < summary >
/// Deck User
/// < /summary >
[FirstLetterLowercase]
public class UserBattleDeck : UserModel
{
    #region Constructor
    public UserBattleDeck()
    {
    }
    #endregion

    #region Property

    /// <summary>
    /// Type of deck
    /// </summary>
    public MasterBattleType Type { get; set; }

    /// <summary>
    /// Each item is the ID of the user deck
    /// </summary>
    public List<long> UserDecks { get; set; }

    /// <summary>
    /// Return a list userdeck
    /// </summary>
    public List<UserDeck> ListUserDeck
    {
        get
        {
            List<UserDeck> decks = new List<UserDeck>();
            // Each id adds one entry, in the same order. An id with no matching UserDeck adds
            // null. UserDecks must be non-null.
            foreach (var id in UserDecks)
                decks.Add(DataService<long, UserData>.Instance.GetAll<UserDeck>().FirstOrDefault(x => x.Id == id));

            return decks;
        }
    }

    /// <summary>
    /// Clone this user battle deck to one new instance
    /// </summary>
    public UserBattleDeck UserBattleDeckClone
    {
        get
        {
            // A deep copy through serialization, so changes to the clone do not reach the stored
            // deck.
            var clone = new UserBattleDeck();
            clone.ParseDict(GetDict());
            return clone;
        }
    }
    #endregion
}
