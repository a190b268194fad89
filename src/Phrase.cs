/*
 * Holds a text, weight and colour for display, with a font size that pulses like Frase's but over
 * twice the range and at twice the speed.
 */
using System;
using UnityEngine;

public class Phrase {
	public static int DEFAULT_SIZE = 20;

	private String text;
	private int weight;
	private Color textColor;

	public Phrase (String pText, int pWeight, Color pColor)
	{
		text = pText;
		weight = pWeight;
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
		// For weight 4 the size runs from 20 to 28, repeating about every 1.57 seconds.
		return Mathf.FloorToInt(DEFAULT_SIZE + weight * (Mathf.Sin(Time.time * weight) + 1));
	}
}
