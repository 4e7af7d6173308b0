/*
 * Gives ped bones 16-bit identifiers, sorted by value rather than by body part. None uses 0xFFFF,
 * the largest ushort, and that value is never given to a real bone. Because every member has an
 * explicit value, adding a bone means giving it its own identifier rather than relying on its
 * position. Casting an unlisted ushort to this enum gives a value with no name.
 */
namespace Rage
{
	public enum PedBoneId : ushort
	{ 
		/// <summary>
		/// A bone with an unspecified identifier.
		/// </summary>
		None = 0xFFFF,
		/// <summary>
		/// From here on, members run in ascending order of value, from 0xA9E to SKEL_L_Thigh at
		/// 0xFFC6.
		/// </summary>
		PH_L_Foot = 0xA9E,
		SKEL_R_Thigh = 0x1AE4,
		PH_R_Hand = 0x1F1E,
		SKEL_L_Toe10 = 0x2CB0,
		SKEL_L_Toe20 = 0x2CC0,
		SKEL_Neck0 = 0x37CB,
		SKEL_Neck1 = 0x37CC,
		SKEL_Neck2 = 0x37CD,
		SKEL_Neck3 = 0x37CE,
		SKEL_Neck4 = 0x37CF,
		/// <summary>
		/// Numbered chains such as neck, spine and tail use consecutive values, for example Spine0
		/// at 0x384A through Spine6 at 0x3850.
		/// </summary>
		SKEL_Spine0 = 0x384A,
		SKEL_Spine1 = 0x384B,
		SKEL_Spine2 = 0x384C,
		SKEL_Spine3 = 0x384D,
		SKEL_Spine4 = 0x384E,
		SKEL_Spine5 = 0x384F,
		SKEL_Spine6 = 0x3850,
		/// <summary>
		/// Right-hand finger segments within one finger are consecutive, such as 0x415B to 0x415E.
		/// </summary>
		SKEL_R_Finger20 = 0x415B,
		SKEL_R_Finger21 = 0x415C,
		SKEL_R_Finger22 = 0x415D,
		SKEL_R_Finger23 = 0x415E,
		SKEL_R_Finger10 = 0x416B,
		SKEL_R_Finger11 = 0x416C,
		SKEL_R_Finger12 = 0x416D,
		SKEL_R_Finger13 = 0x416E,
		SKEL_R_Finger40 = 0x417B,
		SKEL_R_Finger41 = 0x417C,
		SKEL_R_Finger42 = 0x417D,
		SKEL_R_Finger43 = 0x417E,
		SKEL_R_Finger30 = 0x418B,
		SKEL_R_Finger31 = 0x418C,
		SKEL_R_Finger32 = 0x418D,
		SKEL_R_Finger33 = 0x418E,
		SKEL_R_Finger38 = 0x4193,
		SKEL_R_Finger39 = 0x4194,
		SKEL_R_Finger87 = 0x4242,
		SKEL_R_Toe10 = 0x465D,
		SKEL_R_Toe20 = 0x466D,
		SKEL_Head = 0x5226,
		SKEL_R_Hand = 0x590E,
		SKEL_Saddle = 0x723D,
		SKEL_L_Clavicle = 0x7612,
		FACIAL_L_Nostril = 0x777A,
		SKEL_Tail0 = 0x7910,
		SKEL_Tail1 = 0x7911,
		SKEL_Tail2 = 0x7912,
		SKEL_Tail3 = 0x7913,
		SKEL_Tail4 = 0x7914,
		FACIAL_L_LipCorner = 0x7CA7,
		SKEL_R_Foot = 0x836E,
		SKEL_L_Hand = 0x872E,
		PH_L_Hand = 0x934D,
		SKEL_L_UpperArm = 0x93F1,
		PH_R_Foot = 0x94FE,
		SKEL_R_Toe0 = 0xA139,
		SKEL_R_Toe1 = 0xA13A,
		/// <summary>
		/// Left-hand finger segments follow the same consecutive pattern as the right hand.
		/// </summary>
		SKEL_L_Finger20 = 0xA15B,
		SKEL_L_Finger21 = 0xA15C,
		SKEL_L_Finger22 = 0xA15D,
		SKEL_L_Finger23 = 0xA15E,
		SKEL_L_Finger10 = 0xA16B,
		SKEL_L_Finger11 = 0xA16C,
		SKEL_L_Finger12 = 0xA16D,
		SKEL_L_Finger13 = 0xA16E,
		SKEL_L_Finger40 = 0xA17B,
		SKEL_L_Finger41 = 0xA17C,
		SKEL_L_Finger42 = 0xA17D,
		SKEL_L_Finger43 = 0xA17E,
		SKEL_L_Finger30 = 0xA18B,
		SKEL_L_Finger31 = 0xA18C,
		SKEL_L_Finger32 = 0xA18D,
		SKEL_L_Finger33 = 0xA18E,
		SKEL_R_Calf = 0xA930,
		SKEL_L_Foot = 0xB18E,
		SKEL_R_UpperArm = 0xB3F1,
		SKEL_L_Toe0 = 0xCF59,
		SKEL_L_Toe1 = 0xCF5A,
		SKEL_L_Forearm = 0xD1AB,
		PH_bridle_attach_L = 0xD2B9,
		PH_bridle_attach_R = 0xD2BF,
		SKEL_R_Forearm = 0xD3AB,
		SKEL_R_Clavicle = 0xD612,
		SKEL_L_Calf = 0xD750,
		SKEL_Pelvis = 0xDB88,
		PH_Head = 0xDFBE,
		PH_SaddleHorn = 0xF29F,
		SKEL_L_Thigh = 0xFFC6,
	}
}
