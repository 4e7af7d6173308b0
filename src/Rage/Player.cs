namespace Rage
{
	/// <summary>
	/// Represents a player of the game. The local player is player 0.
	/// </summary>
	public sealed class Player
	{
		internal Player(int index)
		{
			Index = index;
			EntityPool.Add(this);
		}

		/// <summary>Gets the index of this <see cref="Player"/> in the game.</summary>
		public int Index { get; }

		/// <summary>Gets the <see cref="Ped"/> this <see cref="Player"/> plays as, or <see langword="null"/>.</summary>
		public Ped Character { get { return World.GetEntityByHandle<Ped>(NativeFunctions.GetIndexHash(Index)); } }

		/// <summary>Gets the <see cref="Vehicle"/> the character is in, or <see langword="null"/>.</summary>
		public Vehicle CurrentVehicle { get { return Character?.CurrentVehicle; } }

		/// <summary>Gets the last <see cref="Vehicle"/> the character has been in, or <see langword="null"/>.</summary>
		public Vehicle LastVehicle { get { return Character?.LastVehicle; } }

		/// <summary>Gets the <see cref="Rage.Model"/> of the character.</summary>
		public Model Model { get { return Character.Model; } }

		/// <summary>Gets the <see cref="PedGroup"/> this <see cref="Player"/> leads.</summary>
		public PedGroup Group { get { return EntityPool.GetPedGroup(NativeFunctions.GetIndexHashValue(Index)); } }

		/// <summary>Gets or sets whether this <see cref="Player"/> controls the character.</summary>
		public bool HasControl
		{
			get { return NativeFunctions.IsTargetLoaded(Index); }
			set { NativeFunctions.ConfigureIndexLevel(Index, value, 0); }
		}

		/// <summary>Makes this <see cref="Player"/> play as a ped of the given model.</summary>
		/// <param name="model">The ped model.</param>
		public void SetCharacter(Model model)
		{
			HandleValidator.EnsureModelValid(model, typeof(Ped), true);

			using (new AssetScope(model))
			{
				NativeFunctions.LinkTargets(Index, model.Hash);
			}
		}
	}
}
