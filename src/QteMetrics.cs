/*
 * Shared tuning for the quick-time events: timing windows, mash rates, key labels and result
 * colors.
 */
using UnityEngine;

public static class QteMetrics
{
    /// <summary>
    /// These are the fractions of a timing event's duration that must pass before a press counts.
    /// </summary>
    public const float TIMING_EARLY = 0.5f;
    public const float TIMING_NORMAL = 0.65f;
    public const float TIMING_LATE = 0.8f;

    /// <summary>
    /// This is the number of presses per second that cancels one second of a mash bar's rise.
    /// </summary>
    public const float MASH_INPUT_PER_S = 6.5f;
    public const float MASH_SPEED_SLOW = 0.75f;
    public const float MASH_SPEED_NORMAL = 1f;
    public const float MASH_SPEED_FAST = 1.25f;

    /// <summary>
    /// Indexed by the QteKey value, so the order must match the enum: UP→W, LEFT→A, DOWN→S,
    /// RIGHT→D.
    /// </summary>
    public static readonly string[] Keys = new string[] { "W", "A", "S", "D" };

    public static readonly Color SuccessColor = new(0, 0.69f, 0);
    public static readonly Color FailureColor = new(0.9f, 0, 0);

    public enum QteKey
    {
        /// <summary>
        /// These names double as the input action names that the events look up.
        /// </summary>
        UP, LEFT, DOWN, RIGHT
    }
}
