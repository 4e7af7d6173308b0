/*
 * Lists grapple kinds, with Unknown at -1, None at 0 and Trough at 6.
 */
namespace Rage
{
	public enum GrappleType
	{
		Unknown = -1,
		None,
		Mounted,
		FaceToFace,
		FaceToBack,
		FaceToFaceWall,
		Dragging,
		Trough
	}
}
