/*
 * Holds one tutorial lesson's title, frame filenames and text, while a static list shared by all
 * instances collects lessons in the order they are added.
 */
using System.Collections.Generic;

public class TutorialLessonInfo
{
	public TutorialLessonInfo(string title, string[] frameFilenames, string text)
	{
		_title = title;
		_frameFilenames = frameFilenames;
		_text = text;
	}
	
	private string _title;
	public string title
	{
		get{return _title;}
	}
	private string[] _frameFilenames;
	public string[] frameFilenames
	{
		get{return _frameFilenames;}
	}
	private string _text;
	public string text
	{
		get{return _text;}
	}
	
	
	private static List<TutorialLessonInfo> _lessons = new List<TutorialLessonInfo>();
	public static void AddLesson(TutorialLessonInfo info)
	{
		_lessons.Add(info);
	}
	public static TutorialLessonInfo GetLesson(int index)
	{
		// Index follows AddLesson call order; an out-of-range index throws
		// ArgumentOutOfRangeException.
		return _lessons[index];
	}
}
