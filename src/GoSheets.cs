using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Reads single cells from a tab-separated sheet downloaded by URL, keeping only the last
/// downloaded sheet in memory.
/// </summary>
public class GoSheets : MonoBehaviour 
{

	/// <summary>
	/// Only one sheet is cached, so a request for a different URL downloads again and replaces it.
	/// </summary>
	private string cachedURL;
	private string cachedSheet;

	//This function is the one you will call from your code.
	public void GetCell(string url, int column, int row, Action<string, int, int, string> method){
		StartCoroutine(GetSheet(url, column, row, method));
	}

	// Clears the cached sheet.
	public void ClearCache()
	{
		cachedURL = string.Empty;
		cachedSheet = string.Empty;
	}
	
	/// <summary>
	/// Row and column count from 1, so row 2, column 3 reads table[1][2]. The callback gets the
	/// same url, column and row back with the cell text, or an empty string when the sheet is empty
	/// or the cell is out of range.
	/// </summary>
	public IEnumerator GetSheet(string url, int column, int row, Action<string, int, int, string> method){
		// The indexes we use need to be one lower, as things are 0 indexed in code.

		// Check to see if we have a cache.
		if (cachedURL != url)
		{
			// If we don't, then download, and store the cache.
			WWW sheet = new WWW (url);
			yield return sheet;
			cachedURL = string.IsNullOrEmpty(sheet.error) ? url : null;
			cachedSheet = sheet.text;
		}
		else
		{
			// Otherwise use the cache and just return immediately.
			yield return null;
		}
		
		// Check to see if the cache actually had something
		if (cachedSheet != string.Empty){
			// Spilt up the sheet into an array of strings, one per line.
			string[] rows = cachedSheet.Split("\n"[0]);

			// Setup a list to store the results in
			List<string[]> table = new List<string[]>();

			// Loop over the rows, splitting them, and adding them to the table.
			foreach (string actualRow in rows){
				// Cells are split on tabs, so the sheet must be published as tab-separated values.
				string[] rowArray = actualRow.Split("\t"[0]);
				table.Add(rowArray);
			}

			// If theres anything in the table, check the column and row we want exists.
			if (table.Count > 0){
				// Security check, incase people missunderstand the google sheet table format.
				if (table.Count >= row && table[row-1].Length >= column){
					//Return the value at ROW and COLUMN
					method.Invoke(url, column, row, table[row-1][column-1]);
				}else{
					//Return blank
					method.Invoke(url, column, row, string.Empty);
				}
			} else{
				//Return blank because the sheet is probably bad.
				method.Invoke(url, column, row, string.Empty);
			}
		} else{
			//Retun blank.
			method.Invoke(url, column, row, string.Empty);
		}
	}
}
