/*
 * Outcomes an activation step can report: success, failure, cancel or negative.
 */
namespace NetSignRepository
{
    public enum ActivatorResult
    {
        Success,
        Fail,
        Cancel,
        Negative,
    }
}
