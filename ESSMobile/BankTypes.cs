/*
 * Names the sixteen leave and time-off banks an employee can hold; values run implicitly from 0
 * (UnpaidTime) to 15 (HalfDay).
 */
namespace ESSMobile
{
    public enum BankTypes
    {
        UnpaidTime,
        Vacation,
        Sick,
        Floater,
        TimeOffInLieu,
        ExtraBank1,
        ExtraBank2,
        ExtraBank3,
        ExtraBank4,
        ExtraBank5,
        ExtraBank6,
        ExtraBank7,
        ExtraBank8,
        ExtraBank9,
        ExtraBank10,
        HalfDay
    }
}
