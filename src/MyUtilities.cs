/*
 * Static helpers that shuffle or draw random integer sequences, shuffle arrays and lists in place,
 * compare arrays, wrap text at break characters, reduce text to ASCII, and turn vectors and angles
 * into other forms. All randomness goes through UnityEngine.Random, which the static constructor
 * seeds once, and every shuffle swaps elements through Swap.
 */
using System.Collections.Generic;
using System.Text;
using System;
using UnityEngine;
using Random = UnityEngine.Random;
using String = System.String;



public static class MyUtilities
{
	/// <summary>
	/// Casting the tick count to int keeps only its low 32 bits, which still gives a clock-based
	/// seed.
	/// </summary>
	static  MyUtilities(){
		Random.seed = (int)System.DateTime.Now.Ticks;
	}
	
	/// <summary>
	/// Builds an arithmetic run, then swaps each slot with a random one; for example length 4,
	/// start 10 and step 5 yield some order of 10, 15, 20, 25.
	/// </summary>
	public static int[] RandomSequenceOfNnumbers(int _length,int _startingValue = 0, int _incrementEachStep = 1)
	{
		int[] _tempArray = new int[_length];

		for (int i = 0; i < _length; i++)
		{
			_tempArray[i] = _startingValue + i*_incrementEachStep;
		}
		
		for (int i = 0; i < _length; i++)
		{
			MyUtilities.Swap<int>(ref _tempArray[i], ref _tempArray[Random.Range(0, _length)]);
		}

		return _tempArray;
	}
	public static void RandomizeArraySequence<T>(ref T[] _array)
	{
		for (int i = 0; i < _array.Length; i++)
		{
			MyUtilities.Swap<T>(ref _array[i], ref _array[Random.Range(0, _array.Length)]);
		}
	}
	public static void RandomizeListSequence<T>(ref List<T> _list)
	{
		T[] _tempArray = _list.ToArray();
		for (int i = 0; i < _tempArray.Length; i++)
		{
			MyUtilities.Swap<T>(ref _tempArray[i], ref _tempArray[Random.Range(0, _tempArray.Length)]);
		}
		_list.Clear();
		foreach(T i in _tempArray)
			_list.Add(i);
	}
	/// <summary>
	/// Draws _length distinct values without replacement from the inclusive range _startValue to
	/// _endValue, so (3, 5, 9) picks three of 5 to 9. A _length above _endValue - _startValue + 1
	/// empties the pool, and reading index 0 of the empty pool then throws.
	/// </summary>
	public static int[] RandomSequnceOfXnumbersFromNnumbers(int _length, int _startValue, int _endValue)
	{
		List<int> _tempList = new List<int>();
		for (int i = 0; i <= (_endValue - _startValue); i++)
		{
			_tempList.Add (_startValue + i);
		}
		
		int[] _tempArray = new int[_length];
		for (int i = 0; i < _length; i++)
		{
			int _tempRandomIndex = Random.Range(0,_tempList.Count);
			_tempArray[i] = _tempList[_tempRandomIndex];
			_tempList.RemoveAt(_tempRandomIndex);
		}
		_tempList = null;
		return _tempArray;
	}
	
	
	public static void Swap<T>(ref T obj1, ref T obj2)
	{
		T _temp = obj2;
		obj2 = obj1;
		obj1 = _temp;
	}
	
	public static bool CompareArray<T>(T[] x, T[] y)
	{
		// Walks only x's length, so an empty x returns true whatever y holds.
		for(int i =0; i < x.Length; i++)
		{
			if(!x[i].Equals(y[i]))
			{
			    return false;
			}
		}
		return true;
	}
	
	public static string WordWrap(string text, int maxLineLength) {
	 
         var list = new List<string>();
 
         int currentIndex;
         var lastWrap = 0;
         
         char[] ch = new char[]{' ', '\r', '\n', '\t'};
 
         do {
             // Takes the rest of the text when it fits. Otherwise it searches backward from
             // lastWrap + maxLineLength for a break character and cuts just after it. For example
             // "ab cd ef" with width 4 cuts after index 2 and then after index 5, giving the lines
             // ab, cd and ef.
             currentIndex = lastWrap + maxLineLength > text.Length ? text.Length :
                 (text.LastIndexOfAny(new [] {' ', ',', '.', '?', '!', ':', ';', '-', '\n', '\r', '\t'},
                     Mathf.Min(text.Length - 1, lastWrap + maxLineLength)) + 1);
             // No break character lies after lastWrap, so the line is cut hard at maxLineLength.
             if (currentIndex <= lastWrap)
                 currentIndex = Mathf.Min(lastWrap + maxLineLength, text.Length);
 
             // Only the start is trimmed, so the last piece below still measures the text up to
             // currentIndex.
             string stringToTest = text.Substring(lastWrap, currentIndex - lastWrap).TrimStart(ch);
 
             if(!stringToTest.Contains("\n"))
             {
                 list.Add(text.Substring(lastWrap, currentIndex - lastWrap).Trim(ch));
                 lastWrap = currentIndex;
             }
             else
             {
                 // Each segment before the last newline becomes its own line, and lastWrap steps
                 // back so the text after that newline is measured again in the next pass.
                 string[] newStrings = stringToTest.Split("\n".ToCharArray());
                 for(int i = 0; i < newStrings.Length-1; i++)
                     list.Add(newStrings[i]);
                 lastWrap = currentIndex - newStrings[newStrings.Length-1].Length;
             }
         } while (lastWrap < text.Length);
 
         // Every line ends with a newline, so an empty text returns a single newline.
         string strToReturn = string.Empty;
         foreach(string i in list)
             strToReturn += i + "\n";
         return strToReturn;
    }
	
	public static string UTF8toASCII(string sOriginal) //convert to American Standard Code for Information Interchange 
    { 
        System.Text.ASCIIEncoding enc = new System.Text.ASCIIEncoding(); //ASCII Encoding 
        byte[] aOriginal = System.Text.Encoding.UTF8.GetBytes(sOriginal); //Get bytes of UTF-8 encoded string 
        // Characters outside ASCII come back as question marks, the encoder's default replacement.
        byte[] aConverted = System.Text.Encoding.Convert( 
                System.Text.Encoding.UTF8, //Current Encoding 
                System.Text.Encoding.ASCII, //To Encoding 
                aOriginal); //Bytes to be converted 
         
        return enc.GetString(aConverted); //return ASCII encoded string 
    } 
    
    //Vector Additional Functions:
    public static float[] ToFloatArray(this Vector3 _obj)
    {
        return new float[3]{_obj.x,_obj.y,_obj.z};
   
    }
    #region GENERIC BUILT IN FUNCTIONS
	/// <summary>
	/// Takes degrees and returns the unit vector at that angle from the positive x axis, so 90
	/// gives about (0, 1).
	/// </summary>
	public static Vector2 AngleToVector(float angle)
	{
		return new Vector2(Mathf.Cos(angle * Mathf.Deg2Rad), Mathf.Sin(angle*Mathf.Deg2Rad));
	}
	#endregion
}
