/*
 * Holds one fighter's figures for a round: damage and super move values taken from its
 * CharacterInformation, plus lists of moves, counters, super moves and lucky hits that start empty
 * and are filled elsewhere. SetDefenses needs the opponent's total damage, so it runs once both
 * fighters exist.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class CharacterInRound
{
	public int defensesCount;
	public List<int> counters;
	public List<List<CharacterRoundLogic.MoveContainer>> moves;
	
	public int totalNumberOfAnimations;

	public CharacterInRound(CharacterInformation userCharacterInformation, int aligmentBonus, int trainingScore, int luckyHit = 0)
	{
		this.userCharacterInformation = userCharacterInformation;

		this.totalDamage = userCharacterInformation.Attack;
		this.luckyHit = luckyHit;
		this.trainingScore = trainingScore;
		this.superMoveDmg = userCharacterInformation.SuperMove;

		this.moves = new List<List<CharacterRoundLogic.MoveContainer>>();
		this.counters = new List<int>();
	
		this.superMoves = new List<CharacterRoundLogic.SuperMoveShowOff>();
		this.luckyHits = new List<CharacterRoundLogic.MoveShowOff>();	
	}
	
	public int totalDamage { get; private set; }
	
	public int luckyHit { get; private set; }
	
	public int superMoveDmg { get; private set; }
	
	public CharacterInformation userCharacterInformation { get; private set; }
	
	public int trainingScore { get; private set; }

	public List<CharacterRoundLogic.SuperMoveShowOff> superMoves { get; private set; }

	public List<CharacterRoundLogic.MoveShowOff> luckyHits { get; private set; }
	
	//Called after characters are created
	public void SetDefenses(int opponentTotalDamage)
	{
		int myDefenceCount = 0;
		// This uses integer arithmetic, so with Health 200 and Counter 25 it gives 200 - 50 = 150,
		// which seeds the running sum before any defense is counted.
		int overFlow = userCharacterInformation.Health - (userCharacterInformation.Health * userCharacterInformation.Counter / 100);
		int partialSum = userCharacterInformation.Damage(overFlow);

		// Adds one defense at a time until the sum reaches the opponent's damage, and if the seed
		// already does, the count stays 0. Defense is a divisor here, so it must not be zero.
		while(partialSum < opponentTotalDamage)
		{
			myDefenceCount++;
			float damage = userCharacterInformation.Damage((myDefenceCount * 100) / userCharacterInformation.Defense);
			partialSum += (int) damage;
		}
		
		this.defensesCount = myDefenceCount;
	}
}
