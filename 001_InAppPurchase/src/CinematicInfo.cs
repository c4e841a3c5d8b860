using UnityEngine;
using System.Collections.Generic;

public class CharacterRoundLogic
{
	//An enum with the possible move states
	public enum MoveState { Hit, Block, Super, Counter, Lucky }

	/// <summary>
	/// Move container.
	/// </summary>
	public class MoveContainer
	{	
		/// <summary>
		/// A new container counts as a plain hit until its state is set.
		/// </summary>
		public MoveState state = MoveState.Hit;
		public float hpLost1;	
		public MoveShowOff moveShowOff;	
	}

	public class MoveShowOff
	{
		public MoveShowOff(float rawDamage)
		{
			this.rawDamage = rawDamage;
		}

		public float rawDamage { get; private set; }
	}

	/// <summary>
	/// Super move show off.
	/// </summary>
	public class SuperMoveShowOff : MoveShowOff
	{
		public float hpLost;
		public float rawDamage2;
		public string supermoveNameLeft;
		public string supermoveNameRight;

		public SuperMoveShowOff(float rawDamage) : base(rawDamage)
		{
		}
	}

	/// <summary>
	/// Add the value of both characters
	/// </summary>	
	private static void AddHpValues(CharacterInRound character1, CharacterInRound character2)
	{
		int supposedNumberOfAnimations = character1.moves[0].Count;
		
		for (int i = 0; i < supposedNumberOfAnimations; i++)
		{
			// Float division, e.g. rawDamage 31, totalDamage 120, Health 500 gives 129.17, rounded
			// up to 130.
			character1.moves[0][i].hpLost1 = Mathf.Ceil((character1.moves[0][i].moveShowOff.rawDamage / character1.totalDamage) * character1.userCharacterInformation.Health);
		}
		
		supposedNumberOfAnimations = character2.moves[0].Count;
		
		for (int i = 0; i < supposedNumberOfAnimations; i++)
		{
			character2.moves[0][i].hpLost1 = Mathf.Ceil((character2.moves[0][i].moveShowOff.rawDamage / character2.totalDamage) * character2.userCharacterInformation.Health);
		}
	}

}

/// <summary>
/// Cinematic.
/// </summary>
[System.Serializable]
public class Cinematic
{
	//The moves
	public List<Move> moves;
	
	//Characters left and right
	private CharacterInRound _characterLeft;
	private CharacterInRound _characterRight;
	
	//The name of the enviroment shawn
	private string _environmentName;
	private bool _iWin;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="Cinematic"/> class.
	/// </summary>
	/// <param name="cinematicInfo">Cinematic info.</param>
	public Cinematic(CinematicInfo cinematicInfo)
	{
		
	}
	
	public CharacterInRound characterLeft
	{
		private set { _characterLeft = value; }
		get { return _characterLeft; }
	}
	
	public CharacterInRound characterRight
	{
		private set { _characterRight = value; }
		get { return _characterRight; }
	}
	
	public string environmentName
	{
		set { _environmentName = value; }
		get { return _environmentName; }
	}
	
	public bool iWin
	{
		private set { _iWin = value; }
		get { return _iWin; }
	}
	
	//Enum with the different move states
	[System.Flags]
	public enum MoveState
	{
		None = 0,
		Defense = 1,
		Evade = 2,
		Hit = 4,
		Special = 8,
		Lucky_Hit = 16,
		Rise = 32,
		LayDown = 64,
		FallDown = 128,
		Coin = 256,
	};
}

/// <summary>
/// The lightest information about a cinematic, for the cinematic move player.
/// </summary>
public class CinematicInfo
{
}
