/*
 * Backup program values, numbered from zero in declaration order.
 */
namespace IxveNor.Client;

public enum BackupProgramDto
{
    Artikelmanager,

    Wawi,

    PcKasse,

    Kassenbuch,

    Rewe,

    Lohn,

    Server
}
