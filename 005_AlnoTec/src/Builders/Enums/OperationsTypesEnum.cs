/*
 * Internal list of eight operation kinds, from AutoCancel (0) to Report (7).
 */
namespace AlnoTec.Builders.Enums
{
    enum OperationsTypesEnum
    {
        AutoCancel,
        Sale,
        Cancel,
        Refund,
        Settlement,
        PinpadTest,
        ReadJournal,
        Report
    }
}
