using UnityEngine;
using System;

namespace MelveLor
{
    /// <summary>
    /// Base WWW object that will parse the result to WWWResult object
    /// </summary>
	public class WWWParser 
	{
        /// <summary>
        /// Convert WWW object to WWWResult object
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="www"></param>
        /// <returns></returns>
		public static T Parse<T>(WWW www) where T : Result, new()
		{
			T parseResult = new T();
            
            // The TryParse result is ignored, so the object is returned either way and callers
            // must check its own state.
            parseResult.TryParse(www);

			return parseResult;
		}
	}
}
