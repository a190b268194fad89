/*
 * Bundles one multiple-choice scenario: an intro line, a list of answer Frase objects, a closing
 * line, the answer currently chosen and a countdown in seconds. The constructor fills these from a
 * fixed table keyed by an integer id. Callers then read the list to draw it, move the selection as
 * the player picks answers, run the countdown through getTimeout and setTimeout, and finally read
 * the result type of whatever is selected. The class never changes the timeout on its own; it only
 * stores what setTimeout gives it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class FrasesExercise {

	/// <summary>
	/// Answers in display order; the first one becomes the default selection.
	/// </summary>
	private List<Frase> frases;

	/// <summary>
	/// Non-null after construction, since every branch adds four answers before it is set;
	/// setSelected can later replace it with any Frase, even one not in the list.
	/// </summary>
	private Frase selection;

	private String okFrase;

	private String introFrase;

	//In seconds
	private float timeout;

	/// <summary>
	/// Every branch adds exactly four answers with weights from 2 to 9 and sets both the intro and
	/// closing lines; timeout stays 0 until setTimeout is called.
	/// </summary>
	public FrasesExercise (int id)
	{
		frases = new List<Frase>();

		// The id picks the scenario; any value outside 0 to 4 falls back to the test set.
		switch(id){
		case 0:
			introFrase = "Tengo ganas de ir al baño, pero no puedo abandonar el puesto...";
			frases.Add(new Frase("Tengo que ir corriendo o me lo hare encima!!! ", 4, Color.red, Frase.KO));
			frases.Add(new Frase("Puedo aguantarme un ratito mas... ", 8, Color.blue, Frase.NEUTRAL));
			frases.Add(new Frase("Si no voy me lo hago encima! No tardare ni un minuto...", 5, Color.red, Frase.OK));
			frases.Add(new Frase("Lo hare en mi descanso :)", 9, Color.green, Frase.NEUTRAL));
			okFrase = "No puedo más! Me voy al baño..";
			break;
		case 1:
			introFrase = "Se está cayendo el PC al suelo....";
			frases.Add(new Frase("Voy corriendo a salvarlo! ", 5, Color.red, Frase.KO));
			frases.Add(new Frase("Que se caiga... Me da igual! ", 7, Color.blue, Frase.NEUTRAL));
			frases.Add(new Frase("Tendría que sujetarlo. ", 3, Color.yellow, Frase.OK));
			frases.Add(new Frase("Si se cae mejor! Menos trabajo LOL", 7, Color.green, Frase.NEUTRAL));
			okFrase = "Tenia que caer ese trasto.";
			break;
		case 2:
			introFrase = "Mi madre no para de llamarme.";
			frases.Add(new Frase("Tendria que llamarla por si acaso... pero aquí no...", 7, Color.red, Frase.NEUTRAL));
			frases.Add(new Frase("Es muy pesada no me deja tranquilo", 6, Color.blue, Frase.NEUTRAL));
			frases.Add(new Frase("Estara enferma me tiene preocupado", 3, Color.red, Frase.OK));
			frases.Add(new Frase("se equiboca como no save usar el telefono", 5, Color.green, Frase.KO));
			okFrase = "voy y la llamo si no no voy a estar tranquilo.";
			break;
		case 3:
			introFrase = "buff que cansancio";
			frases.Add(new Frase("si me pongo a dormir nadie lo sabra.", 6, Color.red, Frase.KO));
			frases.Add(new Frase("se me cierran los ojos casi no aguanto", 3, Color.blue, Frase.NEUTRAL));
			frases.Add(new Frase("me voy a estirar aguantare", 7, Color.red, Frase.OK));
			frases.Add(new Frase("voy a por un cafe y listo", 4, Color.green, Frase.NEUTRAL));
			okFrase = "buuuuuaaaahhhhhh ZZZzzz....";
			break;
		case 4:
			introFrase = "tengo las piernas agarrotadas.";
			frases.Add(new Frase("puedo salir a dar una vuelta.", 2, Color.red, Frase.KO));
			frases.Add(new Frase("si las estiro un rato seguro que se me paasa", 2, Color.blue, Frase.NEUTRAL));
			frases.Add(new Frase("aguanta ya lo sabias cuando cogiste el curro.", 2, Color.red, Frase.NEUTRAL));
			frases.Add(new Frase("las podria estirar si no chocaran contra la pared", 6, Color.green, Frase.OK));
			okFrase = "una vuelta y listo.";
			break;

		default:
			frases.Add(new Frase("Hola k ase ", 2, Color.red, Frase.OK));
			frases.Add(new Frase("Hola ke ase o ke ase o me lo cuentas?", 4, Color.blue, Frase.NEUTRAL));
			frases.Add(new Frase("Pos me he dejado las gafas del cerca mira tu", 9, Color.yellow, Frase.NEUTRAL));
			frases.Add(new Frase("Viva er Betis manque pierda", 6, Color.green, Frase.KO));
			introFrase = "Test";
			okFrase = "Visca la Pepa!";
			break;
		}

		// Defaults the choice to the first answer, so if the player picks nothing the result is
		// that answer's type; for scenario 0 that is KO, and for scenario 2 it is NEUTRAL.
		selection = frases[0];
	}

	public void setIntroFrase(String frase) {
		introFrase = frase;
	}

	public String getIntroFrase() {
		return introFrase;
	}

	public void setOkFrase(String frase) {
		okFrase = frase;
	}

	public String getOkFrase() {
		return okFrase;
	}

	public List<Frase> getFrases() {
		// Returns the live list itself, so any change a caller makes to it shows up in this
		// exercise.
		return frases;
	}

	public void addFrase(Frase pFrase) {
		frases.Add(pFrase);
	}

	/// <summary>
	/// Accepts any Frase, whether or not it is in the list; getResult then reports that Frase's
	/// type.
	/// </summary>
	public void setSelected(Frase p) {
		selection = p;
	}

	public Frase getSelected() {
		return selection;
	}

	/// <summary>
	/// For the answers built here this is Frase.OK, KO or NEUTRAL; it throws if the selection has
	/// been set to null.
	/// </summary>
	public int getResult() {
		return selection.getResultType();
	}

	public float getTimeout() {
		return timeout;
	}
	/// <summary>
	/// Stores the value as given, with no check for negative values.
	/// </summary>
	public void setTimeout(float t) {
		timeout = t;
	}
}
