/*
 * Returns the speaker string given to the constructor with " ,," appended; Start records today's
 * day of the year.
 */
using UnityEngine;
using System;

public class Message : MonoBehaviour 
{
	private string s;
	public  int firstJan;
	
	public Message (String s, string text)
	{
		this.s  = s;
	}
	
	void Start ()
	{
		DateTime date = DateTime.Now;
		firstJan = DateTime.Now.DayOfYear;
	}

	void Update ()
	{

	}
	
	public string getSpeaker ()
	{
		return s + " ,,";
	}
		
}
