/*
 * Turns a JSON document with a "data" array into a list of User records. Each entry holds a nested
 * "user" object with id and name, and the score sits on the entry itself. Any failure clears the
 * list, so it never keeps a partial result.
 */
using System.Collections.Generic;
using System;

public class User
{
	public string _id;
	public string _name;
	public int    _score;
	
	public User()
	{
		_id = string.Empty;
		_name = string.Empty;
		_score = 0;
	}
	
	public User(string id, string name, int score)
	{
		_id = id;
		_name = name;
		_score = score;
	}
}

public class JUser 
{
	public List<User> _liUser = new List<User>();
	
	public JUser()
	{
		_liUser.Clear();
	}
	
	public JUser(string content)
	{
		Parse(content);
	}
	
	public void Parse(string content)
	{
		try
		{
			// Clearing first makes each call replace the list rather than append to it.
			_liUser.Clear();
			
			Dictionary<string, Object> _dictConfigDecode = Prime31.Json.jsonDecode(content) as Dictionary<string, Object>;
			
			List<Object> _lstRoot = _dictConfigDecode["data"] as List<Object>;
			foreach (Object _Object in _lstRoot)
			{				
				Dictionary<string, Object> _dictWeapter = _Object as Dictionary<string, Object>;
				
				User _user = new User();
				
				Dictionary<string, Object> _dictUser = _dictWeapter["user"] as Dictionary<string, Object>;
				_user._id = _dictUser["id"].ToString();
				_user._name = _dictUser["name"].ToString();
				// The score is read from the outer entry, not from the nested user object.
				_user._score = int.Parse(_dictWeapter["score"].ToString());

				_liUser.Add(_user);
			}			
		}
		catch (Exception)
		{
			// A failure part-way through discards the users already added, leaving the list empty.
			_liUser.Clear();
		}
	}
}
