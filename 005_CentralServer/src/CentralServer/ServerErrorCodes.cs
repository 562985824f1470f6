/*
 * Named result codes for server calls. OK and FALSE_OR_UNKNOWN equal the HRESULT success values 0
 * and 1. Every E_ member is negative, which means its top (severity) bit is set, as in a failing
 * HRESULT, so a plain less-than-zero test separates these failures from the two success codes.
 */
namespace CentralServer
{
    public enum ServerErrorCodes
    {
        OK = 0,
        /// <summary>
        /// Shares the value 1 with S_FALSE, so one code covers both meanings.
        /// </summary>
        FALSE_OR_UNKNOWN = 1,
        E_INCOMPATIBLESERVEROEMPRODUCTNAME = -2127167406,
        E_LICENSE_IS_EXPIRED = -2127167421,
        E_INVALID_LICENSE = -2127167424,
        E_CHANNEL_COUNT_EXCEEDED = -2127167422,
        E_VA_CHANNEL_COUNT_EXCEEDED = -2127167329,
        E_CHANNEL_COUNT_EXCEEDED_MODEL = -2127167325,
        E_LICENSE_OBJECT_LIMIT = -2127167327,
        E_TWO_FACTOR_AUTH_REQUIRED = -2127167320,
        E_PASSWORD_IS_EXPIRED = -2130313169,
        E_LOGIN_REASON_NOT_SPECIFIED = -2130313155,
        E_INVALID_USERNAME_OR_PASSWORD = -2127167408,
        E_TIME_INTERVAL_BETWEEN_TFA_REQUESTS_IS_TOO_SMALL = -2127167319,
        E_TFA_INVALID_CODE = -2127167318,
        E_VA_NOT_SUPPORTED_WIN32 = -2127167311,
        E_WAIT_CONNECTION = -2126381054,
        E_CONNECTION_STOPPED = -2130509807,
    };
}
