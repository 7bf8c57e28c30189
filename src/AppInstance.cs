/*
 * Creates one shared instance on first request, then always returns that one.
 */
using UnityEngine;

public class AppInstance {

	private static AppInstance instance_ = null; 
	
	public static AppInstance sharedInstance(){
		if(instance_ == null){
			instance_ = new AppInstance();
		}
		
		return instance_;
	}
}
