/*
 * Five implicitly numbered values, so Certified is 0 and NonApply 4.
 */
namespace SelneRo.Candidates
{
    /// <summary>
    /// Shift constants.
    /// </summary>
    public enum ShiftConstants
    {
        Certified,
        OutsideScope,
        NotSubmitted,
        Rated,
        NonApply
    }
}
