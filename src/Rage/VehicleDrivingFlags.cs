using System;

namespace Rage
{
	/// <summary>
	/// Members are bit masks and may be combined; the two presets at the end are combinations of
	/// the named bits.
	/// </summary>
	[Flags]
	public enum VehicleDrivingFlags : uint
	{
		None = 0U,
		/// <summary>
		/// Drivers will be less likely to plan around other vehicles or bicycles.
		/// </summary>
		FollowTraffic = 0x1U,
		/// <summary>
		/// Drivers will slow down for pedestrians crossing at intersections.
		/// </summary>
		YieldToCrossingPedestrians = 0x2U,
		/// <summary>
		/// Keep a safe distance from other vehicles and not drive into them.
		/// </summary>
		DriveAroundVehicles = 0x4U,
		/// <summary>
		/// Keep a safe distance from parked vehicles.
		/// </summary>
		DriveAroundParkedVehicles = 0x8U,
		/// <summary>
		/// Keep a safe distance from peds.
		/// </summary>
		DriveAroundPeds = 0x10U,
		/// <summary>
		/// Drivers will not drive into objects.
		/// </summary>
		DriveAroundObjects = 0x20U,
		/// <summary>
		/// From GTA V Defaults, behaves very similar to vehicle not cruisning.
		/// </summary>
		RespectIntersections = 0x80U,
		/// <summary>
		/// GTA V specific flag.
		/// </summary>
		AllowWrongWay = 0x200U,
		/// <summary>
		/// The vehicle will be set to reverse to its destination.
		/// </summary>
		Reverse = 0x400U,
		/// <summary>
		/// The vehicle will Pass through full car opening on highway medians if appicapble.
		/// </summary>
		AllowMedianCrossing = 0x40000U,
		/// <summary>
		/// The vehicle will drive towards the destination without attempting to avoid collisions.
		/// </summary>
		DriveBySight = 0x400000U,
		/// <summary>
		/// The vehicle will drive perfectly straight to its destination.
		/// </summary>
		IgnorePathFinding = 0x1000000U,
		/// <summary>
		/// GTA V specific flag.
		/// </summary>
		AvoidHighways = 0x20000000U,
		/// <summary>
		/// The vehicle will perform parking maneuver instead of stopping at the exact destination position.
		/// </summary>
		StopAtDestination = 0x80000000U,
		/// <summary>
		/// A typical combination of driving flags for a driving simulation.
		/// </summary>
		Normal = 183U,
		/// <summary>
		/// A typical combination of driving flags for an emergency vehicle like a police car.
		/// </summary>
		Emergency = 262710U
	}
}
