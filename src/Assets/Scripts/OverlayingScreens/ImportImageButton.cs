/*
 * Adds nothing to SaveAchievedButton and behaves exactly like its base.
 */
using UnityEngine;


public class ImportImageButton : SaveAchievedButton
{
	
 }
