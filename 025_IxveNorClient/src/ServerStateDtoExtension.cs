/*
 * Counts every ServerStateDto value from InternalErrorAccounting upward, by underlying number, as
 * an error.
 */
namespace IxveNor.Client;

public static class ServerStateDtoExtension
{
    public static bool IsErrorState(this ServerStateDto value)
    {
        return value >= ServerStateDto.InternalErrorAccounting;
    }
}
