/*
 * Sixteen rule operators numbered from 0 in declaration order, In = 0 to Within = 15; reordering
 * changes their values.
 */
namespace Agent.Constants
{
	/// <summary>
	/// Rules for file-types specific configuration
	/// </summary>
     public enum Operations : int
	{
		In, 
		IsEqual, 
		NotEqual, 
		Contains, 
		DoesNotContain, 
		StartsWith, 
		DoesNotStartWith, 
		EndsWith, 
		DoesNotEndWith, 
		MatchesRegex, 
		GreaterThan, 
		GreaterThanOrEqualTo, 
		LesserThan, 
		LesserThanOrEqualTo, 
		Before,
		Within
	}
}
