/*
 * Keeps one lazily created shared instance whose multicast delegate gathers parameterless
 * callbacks and calls them in the order they were added. DeleteAllDelegates empties that list so
 * later notifications call nothing.
 */
using UnityEngine;

public class ResetObserver
{
	private MessageDelegate FunctionDelegate;
	
	private static ResetObserver TheObject;
	private ResetObserver(){}
	
	public void AddObserver(params MessageDelegate[] FunDele)
	{
		for(int i = 0;i < FunDele.Length; i++){
			FunctionDelegate += FunDele[i];
		}
	}
	
	
	public void NotifyObserver()
	{
		// With no callbacks added, or after DeleteAllDelegates, nothing runs.
		if(FunctionDelegate == null)
			return;
		FunctionDelegate();
	}
	
	public static ResetObserver GetObject()
	{
		if(TheObject == null)
			TheObject = new ResetObserver();
		return TheObject;
	}
	
	public static void DeleteAllDelegates()
	{
		if(TheObject != null)
			TheObject.FunctionDelegate = null;
	}
}
public delegate void MessageDelegate();
