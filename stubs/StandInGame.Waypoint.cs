// Stand-in for the game's map waypoint: the place the player marks on the map, which the host (or a test) sets and
// clears as the player would on the map. State in the host AppDomain.
public sealed partial class StandInGame
{
    private Vec? waypoint;

    /// <summary>Marks a place on the map as the waypoint. The map has no heights: the waypoint's is 0.</summary>
    public void SetWaypoint(float x, float y) => waypoint = new Vec(x, y, 0f);

    /// <summary>Takes the waypoint off the map.</summary>
    public void ClearWaypoint() => waypoint = null;

    [Native(0x202B1BBFC6AB5EE4)]
    private void IsWaypointActive(NativeCall call) => call.Return(waypoint.HasValue);

    [Native(0x29B30ACE5B4A3F08)]
    private void GetWaypointCoords(NativeCall call)
    {
        Vec place = waypoint ?? default(Vec);
        call.Return(place.X, place.Y, place.Z);
    }
}
