/*
 * Holds one selectable answer: its text, a weight, a colour and a result type of OK, KO or
 * NEUTRAL.
 */
using System;
using UnityEngine;

public class Frase {
	public const int OK = 1;
	public const int KO = -1;
	public const int NEUTRAL = 0;

	public static int DEFAULT_SIZE = 20;

	private String text;
	private int weight;
	private Color textColor;
	private int type;

	public Frase (String pText, int pWeight, Color pColor, int pType)
	{
		text = pText;
		weight = pWeight;
		type = pType;
		textColor = pColor;
	}

	public String getText() {
		return text;
	}

	public int getWeight() {
		return weight;
	}

	public Color getTextColor() {
		return textColor;
	}

	public int getFontSize() {
		// The size pulses between DEFAULT_SIZE and DEFAULT_SIZE + weight, faster for heavier
		// answers; for weight 8 it swings from 20 to 28 with a period of about 1.57 seconds.
		return Mathf.FloorToInt(DEFAULT_SIZE + weight * 0.5f * (Mathf.Sin(Time.time * weight / 2) + 1));
	}

	public int getResultType() {
		return type;
	}
}
