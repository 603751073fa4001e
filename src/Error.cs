/// <summary>
/// Result codes with explicit values, so declaration order does not set their numbers. OK,
/// MAINTENANCE, DEVICE_CHANGED, FORCE_UPDATE_APP, TOKEN_EXPIRE and TIME_OUT reuse the HTTP status
/// numbers 200, 503, 409, 426, 406 and 408. The other codes use values such as 2, 1001 to 1008 and
/// 9002 to 9005.
/// </summary>
public enum Error
{
    None = 0,
    OK = 200,
    NICKNAME_BLANK = 1001,
    NICKNAME_FORMAT_LENGTH_MESSAGE = 1002,
    NICKNAME_FORMAT_INVALID_MESSAGE = 1003,
    NICKNAME_NOTGOOD_WORD = 1004,
    NICKNAME_CANNOT_CHANGE = 1007,
    USER_NOT_EXISTED = 1008,
    CONNECTION = 9002,
    INVALID_DATA = 2,
    LOGIN_FAILED = 9004,
    UNKNOWN_EXCEPTION = 9005,
    MAINTENANCE = 503,
    DEVICE_CHANGED = 409,
    FORCE_UPDATE_APP = 426,
    TOKEN_EXPIRE = 406,
    TIME_OUT = 408,
}
