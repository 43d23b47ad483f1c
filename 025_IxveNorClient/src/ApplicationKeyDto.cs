/*
 * Lists application keys; ServerFrontendCaller puts Server, the zero value, into its
 * authentication token request.
 */
namespace IxveNor.Client;

public enum ApplicationKeyDto
{
    Server,

    Erp,

    Accounting,

    Wages,

    ItemManager,

    PcCashDesk,

    CashJournal,

    Mobile,

    Api,

    Bde,

    Mde,

    Shopware,

    Shipping,

    Production,

    Crm,

    ApiBackend,

    ModuleService,

    Shopify,

    ComErp,

    ComAccounting,

    ComWages,

    Dms,
}
