/*
 * Builds a scenario by id, gives it a fixed 5-second timeout and counts how many it has built.
 */
using UnityEngine;
public class FrasesGenerator {
	private int counter;

	public FrasesGenerator()
	{
		counter = 0;
	}

	public FrasesExercise getFraseExercise(int id)
	{
		FrasesExercise e;
		e = new FrasesExercise(id);
		e.setTimeout(5);
		counter++;

		return e;
	}
}
