/*
 * Authentication kinds, numbered from zero in declaration order; Anonymous is the default.
 */
namespace IxveNor.Client;

public enum AuthTypeDto
{
    Anonymous,

    Basic,

    Negotiate,
}
