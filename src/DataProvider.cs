/*
 * Builds the fixed table of level entries that GameManager loads at start.
 */
using System.Collections;

public class DataProvider
{
	public static ArrayList GetLevelsDataList()
	{
		// Each call builds a fresh list, so unlock flags GameManager sets on entries are lost on
		// the next call.
		ArrayList tempArrayList = new ArrayList();
		tempArrayList.Add(new Level(0, 0, false,100));

		tempArrayList.Add(new Level(1, 0, true,70));
		tempArrayList.Add(new Level(2, 0, true, 80));
		tempArrayList.Add(new Level(3, 0, true,100));
		tempArrayList.Add(new Level(4, 0, true,100));
		tempArrayList.Add(new Level(5, 0, true,30));
		tempArrayList.Add(new Level(6, 0, true, 700));
		tempArrayList.Add(new Level(7, 0, true, 800));
		tempArrayList.Add(new Level(8, 0, true, 900));
		tempArrayList.Add(new Level(9, 0, true, 1000));

		return tempArrayList;
	}
}
