// Stands in for the ZUGFeRD invoice library's code lists (the members 021 calls).
// Each member's name is the code written to and read from the invoice XML; Unknown (0) is "not set" and is not written.
namespace s2industries.ZUGFeRD
{
    public enum ZUGFeRDVersion
    {
        Version1 = 1
    }

    public enum Profile
    {
        Basic,
        Extended
    }

    /// <summary>Document types with their UN/CEFACT 1001 codes.</summary>
    public enum InvoiceType
    {
        Unknown = 0,
        Invoice = 380,
        CreditNote = 381,
        Correction = 384,
        Cancellation = 457
    }

    /// <summary>Units of measure (UN/ECE recommendation 20 and 21 codes).</summary>
    public enum QuantityCodes
    {
        Unknown = 0,
        C62, H87, PCE, EA, SET, LS, KGM, TNE, MTR, KMT, MTK, MTQ, LTR, HUR, MIN, SEC, DAY, MON, ANN
    }

    public enum TaxTypes
    {
        Unknown = 0,
        VAT
    }

    /// <summary>Tax categories (UN/CEFACT 5305): S standard rate, E exempt.</summary>
    public enum TaxCategoryCodes
    {
        Unknown = 0,
        S, E
    }

    /// <summary>Tax registration schemes: VA VAT identification number, FC tax number.</summary>
    public enum TaxRegistrationSchemeID
    {
        Unknown = 0,
        VA, FC
    }

    /// <summary>ISO 4217 currency codes.</summary>
    public enum CurrencyCodes
    {
        Unknown = 0,
        AED, AFN, ALL, AMD, ANG, AOA, ARS, AUD, AWG, AZN, BAM, BBD, BDT, BGN, BHD, BIF, BMD, BND, BOB, BRL,
        BSD, BTN, BWP, BYN, BZD, CAD, CDF, CHF, CLP, CNY, COP, CRC, CUP, CVE, CZK, DJF, DKK, DOP, DZD, EGP,
        ERN, ETB, EUR, FJD, FKP, GBP, GEL, GHS, GIP, GMD, GNF, GTQ, GYD, HKD, HNL, HRK, HTG, HUF, IDR, ILS,
        INR, IQD, IRR, ISK, JMD, JOD, JPY, KES, KGS, KHR, KMF, KPW, KRW, KWD, KYD, KZT, LAK, LBP, LKR, LRD,
        LSL, LYD, MAD, MDL, MGA, MKD, MMK, MNT, MOP, MRU, MUR, MVR, MWK, MXN, MYR, MZN, NAD, NGN, NIO, NOK,
        NPR, NZD, OMR, PAB, PEN, PGK, PHP, PKR, PLN, PYG, QAR, RON, RSD, RUB, RWF, SAR, SBD, SCR, SDG, SEK,
        SGD, SHP, SLE, SOS, SRD, SSP, STN, SVC, SYP, SZL, THB, TJS, TMT, TND, TOP, TRY, TTD, TWD, TZS, UAH,
        UGX, USD, UYU, UZS, VES, VND, VUV, WST, XAF, XCD, XOF, XPF, YER, ZAR, ZMW, ZWL
    }

    /// <summary>ISO 3166-1 alpha-2 country codes.</summary>
    public enum CountryCodes
    {
        Unknown = 0,
        AD, AE, AF, AG, AI, AL, AM, AO, AQ, AR, AS, AT, AU, AW, AX, AZ, BA, BB, BD, BE,
        BF, BG, BH, BI, BJ, BL, BM, BN, BO, BQ, BR, BS, BT, BV, BW, BY, BZ, CA, CC, CD,
        CF, CG, CH, CI, CK, CL, CM, CN, CO, CR, CU, CV, CW, CX, CY, CZ, DE, DJ, DK, DM,
        DO, DZ, EC, EE, EG, EH, ER, ES, ET, FI, FJ, FK, FM, FO, FR, GA, GB, GD, GE, GF,
        GG, GH, GI, GL, GM, GN, GP, GQ, GR, GS, GT, GU, GW, GY, HK, HM, HN, HR, HT, HU,
        ID, IE, IL, IM, IN, IO, IQ, IR, IS, IT, JE, JM, JO, JP, KE, KG, KH, KI, KM, KN,
        KP, KR, KW, KY, KZ, LA, LB, LC, LI, LK, LR, LS, LT, LU, LV, LY, MA, MC, MD, ME,
        MF, MG, MH, MK, ML, MM, MN, MO, MP, MQ, MR, MS, MT, MU, MV, MW, MX, MY, MZ, NA,
        NC, NE, NF, NG, NI, NL, NO, NP, NR, NU, NZ, OM, PA, PE, PF, PG, PH, PK, PL, PM,
        PN, PR, PS, PT, PW, PY, QA, RE, RO, RS, RU, RW, SA, SB, SC, SD, SE, SG, SH, SI,
        SJ, SK, SL, SM, SN, SO, SR, SS, ST, SV, SX, SY, SZ, TC, TD, TF, TG, TH, TJ, TK,
        TL, TM, TN, TO, TR, TT, TV, TW, TZ, UA, UG, UM, US, UY, UZ, VA, VC, VE, VG, VI,
        VN, VU, WF, WS, YE, YT, ZA, ZM, ZW
    }
}
