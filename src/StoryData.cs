/*
 * Plain data record pairing an index with one line of story text.
 */
using UnityEngine;

public class StoryData{
	public int index;
	public string storyMent = string.Empty;
}
