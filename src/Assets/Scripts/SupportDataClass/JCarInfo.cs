/*
 * Reads the car table from a JSON text resource into m_pListCar. Load takes the first line of the
 * asset and hands it to Parse. Parse decodes it, walks the "carinfo" array and builds one Car per
 * element, turning each value into text and parsing it again. Any failure is logged and leaves the
 * list empty.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using Prime31;

public class Car
{
	public int id;
	public string title;
	public int pricecoin;
	public int pricegold;
	public float turnspeed;
	public float normalspeed;
	public float maxspeed;
	public float acceleration;
	public byte[] color1, color2, color3, color4, color5;
	public float Aconf_minus, Alpha_plus, Alpha_minus, Bconf_plus, Bconf_minus;
	public float DspeedUpLane, DspeedUpBlue, DspeedUpGreen, DspeedUpRed;
}

public class JCarInfo
{
	public List<Car> m_pListCar = new List<Car>();

	public void Load(string path)
	{
		TextAsset txtFile = Resources.Load(path) as TextAsset;
		StringReader reader = new StringReader(txtFile.text);
		// Only the first line is read, so the JSON has to sit on a single line.
		string content = reader.ReadLine();
		Parse(content);
	}

	public void Parse(string content)
	{
		try
		{
			// Clearing first makes a second Parse replace the cars rather than add to them.
			m_pListCar.Clear();
			// A root that is not a JSON object makes the as-cast null, so indexing it throws into
			// the catch below.
			var _dic = Json.jsonDecode(content) as Dictionary<string,object>;
			foreach (var _objCar in _dic["carinfo"] as List<object>)
			{
				var _dicCar = _objCar as Dictionary<string,object>;
				Car _car = new Car();
				// Each value is turned into text before int.Parse, so a number with a fraction
				// such as 12.5 throws and empties the list.
				_car.id = int.Parse(_dicCar["id"].ToString());
				_car.title = _dicCar["title"].ToString();
				_car.pricecoin = int.Parse(_dicCar["pricecoin"].ToString());
				_car.pricegold = int.Parse(_dicCar["pricegold"].ToString());
				_car.turnspeed = float.Parse(_dicCar["turnspeed"].ToString());
				_car.normalspeed = float.Parse(_dicCar["normalspeed"].ToString());
				_car.maxspeed = float.Parse(_dicCar["maxspeed"].ToString());
				_car.acceleration = float.Parse(_dicCar["acceleration"].ToString());
				_car.color1 = ConvertStringtoColor(_dicCar["color1"].ToString());
				_car.color2 = ConvertStringtoColor(_dicCar["color2"].ToString());
				_car.color3 = ConvertStringtoColor(_dicCar["color3"].ToString());
				_car.color4 = ConvertStringtoColor(_dicCar["color4"].ToString());
				_car.color5 = ConvertStringtoColor(_dicCar["color5"].ToString());
				_car.Aconf_minus = float.Parse(_dicCar["Aconf_minus"].ToString());
				_car.Alpha_plus = float.Parse(_dicCar["Alpha_plus"].ToString());
				_car.Alpha_minus = float.Parse(_dicCar["Alpha_minus"].ToString());
				_car.Bconf_plus = float.Parse(_dicCar["Bconf_plus"].ToString());
				_car.Bconf_minus = float.Parse(_dicCar["Bconf_minus"].ToString());
				_car.DspeedUpLane = float.Parse(_dicCar["DspeedUpLane"].ToString());
				_car.DspeedUpBlue = float.Parse(_dicCar["DspeedUpBlue"].ToString());
				_car.DspeedUpGreen = float.Parse(_dicCar["DspeedUpGreen"].ToString());
				_car.DspeedUpRed = float.Parse(_dicCar["DspeedUpRed"].ToString());
				m_pListCar.Add(_car);
			}
		}
		catch (System.Exception e)
		{
			Debug.Log(e);
			// Cars added before the failing element are dropped too, so the result is all or
			// nothing.
			m_pListCar.Clear();
		}
	}

	/// <summary>
	/// Takes the first three comma-separated parts as bytes, so "30, 60, 200" gives {30, 60, 200}.
	/// Extra parts are ignored. Fewer than three parts, or a part above 255, throws.
	/// </summary>
	public byte[] ConvertStringtoColor(string _stringFormat)
	{
		string[] _stringArray = _stringFormat.Split(',');
		byte[] _color = new byte[3];
		for (int i = 0; i < 3; i++)
		{
			_color[i] = byte.Parse(_stringArray[i].Trim());
		}
		return _color;
	}
}
