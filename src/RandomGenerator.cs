using UnityEngine;
using System;

public class RandomGenerator
{
	// One generator for every call, so calls close together do not share a time seed.
	static System.Random _random = new System.Random();
	public static float random(int _min, int _max)
	{
		// Gives a whole number from _min to _max - 1. Equal bounds divide by zero.
		float _tempValue = _random.Next()%(_max-_min);
		_tempValue+=_min;
		return _tempValue;
	}
	public static bool randomOfTwo()
	{
		int _tempValue;
		if(((int)random(1,100)%2)==0)
			_tempValue=1;
		else
			_tempValue=0;
			
		return (_tempValue == 1)?(true):(false);
	}
}
