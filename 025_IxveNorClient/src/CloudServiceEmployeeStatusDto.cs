/*
 * Employee account states for the cloud service, numbered from zero.
 */
namespace IxveNor.Client;

public enum CloudServiceEmployeeStatusDto
{
    Active,

    PendingActivation,

    Locked
}
