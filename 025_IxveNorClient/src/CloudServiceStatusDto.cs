/*
 * Cloud service states; NotLoggedIn is zero and therefore the default value.
 */
namespace IxveNor.Client;

public enum CloudServiceStatusDto
{
    NotLoggedIn,

    Error,

    NoService,

    Ok,

    NotRegistered
}
