/*
 * Numbers the three axes X, Y and Z as 0, 1 and 2.
 */
namespace Rage {
    public enum Axis : int {
        X = 0,
        Y = 1,
        Z = 2,
    }
}
