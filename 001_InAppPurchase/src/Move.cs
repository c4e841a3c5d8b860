using UnityEngine;

/// <summary>
/// Move.
/// </summary>
[System.Serializable]
public class Move
{
	//The state of this move
	public Cinematic.MoveState moveState;

	//character 1 and 2
	public CharacterInRound character1;
	public CharacterInRound character2;

	// Reference to the CinematicInfo (the lightest information for the CinematicMovePlayer)
	public CinematicInfo cinematic;
	
	//The speed of this move
	public float speed;

	//The move containter that contains all the indfo about this move
	public CharacterRoundLogic.MoveContainer container;
	
	/// <summary>
	/// Initializes a new instance of the <see cref="Move"/> class.
	/// </summary>
	/// <param name="character1">Character1.</param>
	/// <param name="character2">Character2.</param>
	/// <param name="speed">Speed.</param>
	/// <param name="cinematicInfo">Cinematic info.</param>
	/// <param name="container">Container.</param>	
	public Move(CharacterInRound character1, CharacterInRound character2, Cinematic.MoveState move, float speed, CinematicInfo cinematicInfo, CharacterRoundLogic.MoveContainer container)
	{
		// Stores the references passed in, so later changes to these objects show through this
		// move.
		this.character1 = character1;
		this.character2 = character2;
		this.moveState = move;
		this.speed = speed;
		this.cinematic = cinematicInfo;
		this.container = container;
	}
}
