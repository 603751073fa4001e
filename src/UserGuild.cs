/*
 * Per-user membership record holding a guild id and a numeric state.
 */
using JsonFx.Json;

[FirstLetterLowercase]
public class UserGuild : UserModel {

    public UserGuild() {
    }

    public long GuildId  {
        get;
        set;
    }
        
    public long State {
        get;
        set;
    }
}
