/*
 * Models one car as ten upgradeable parts, each a JUpgradePath holding per-level stat tables, and
 * combines them into car-wide stats. Current part levels are not held here: each level property
 * reads or writes them through GameManager.Instance.M_DataManager, keyed by the part's m_strID.
 * The current-stat getters use each level as an index into the matching part's table and add the
 * ten entries, while the max-upgrade getters add each table's largest entry instead. The parts'
 * tables and IDs must be filled before any stat is read, since the getters index them directly.
 */
using System.Collections.Generic;
using Prime31;

public class JCarWithUpgradePath
{
	public JUpgradePath m_Handling = new JUpgradePath();
	public JUpgradePath m_Brakes = new JUpgradePath();
	public JUpgradePath m_Engine = new JUpgradePath();
	public JUpgradePath m_Tires = new JUpgradePath();
	public JUpgradePath m_Turbo = new JUpgradePath();
	public JUpgradePath m_Intake = new JUpgradePath();
	public JUpgradePath m_Nitrous = new JUpgradePath();
	public JUpgradePath m_Body = new JUpgradePath();
	public JUpgradePath m_GearBox = new JUpgradePath();
	public JUpgradePath m_Drivetrain = new JUpgradePath();
	
	/// <summary>
	/// Holds the same ten part objects as the fields, in the order the constructor adds them, so
	/// index i here pairs with name i in m_liNameUpgradePath (0 is Handling, 9 is Drivetrain).
	/// </summary>
	public List<JUpgradePath> m_liUpgradePath = new List<JUpgradePath>();
	public string[] m_liNameUpgradePath = new string[]{
		"Handling", "Brakes", "Engine", "Tires", "Turbo",
		"Intake", "Nitrous", "Body", "GearBox", "Drivetrain"};

	/// <summary>
	/// Adds the parts in the same order as the name array; changing either order breaks that index
	/// pairing.
	/// </summary>
	public JCarWithUpgradePath ()
	{
		m_liUpgradePath.Add(m_Handling);
		m_liUpgradePath.Add(m_Brakes);
		m_liUpgradePath.Add(m_Engine);
		m_liUpgradePath.Add(m_Tires);
		m_liUpgradePath.Add(m_Turbo);
		
		m_liUpgradePath.Add(m_Intake);
		m_liUpgradePath.Add(m_Nitrous);
		m_liUpgradePath.Add(m_Body);
		m_liUpgradePath.Add(m_GearBox);
		
		m_liUpgradePath.Add(m_Drivetrain);
	}

	/// <summary>
	/// Nothing is stored locally: the level lives in the data manager under m_Handling.m_strID, so
	/// that ID must be set before use, and every read is a fresh lookup. The nine level properties
	/// below follow the same pattern for their own part.
	/// </summary>
	public int M_HandlingLevel
	{
		get{return GameManager.Instance.M_DataManager.GetLevelUpgradePath(m_Handling.m_strID);}
		set
		{
			GameManager.Instance.M_DataManager.SetLevelUpgradePath(value, m_Handling.m_strID);
		}
	}
	public int M_BrakesLevel
	{
		get{return GameManager.Instance.M_DataManager.GetLevelUpgradePath(m_Brakes.m_strID);}
		set
		{
			GameManager.Instance.M_DataManager.SetLevelUpgradePath(value, m_Brakes.m_strID);
		}
	}
	public int M_EngineLevel
	{
		get{return GameManager.Instance.M_DataManager.GetLevelUpgradePath(m_Engine.m_strID);}
		set
		{
			GameManager.Instance.M_DataManager.SetLevelUpgradePath(value, m_Engine.m_strID);
		}
	}
	public int M_TiresLevel
	{
		get{return GameManager.Instance.M_DataManager.GetLevelUpgradePath(m_Tires.m_strID);}
		set
		{
			GameManager.Instance.M_DataManager.SetLevelUpgradePath(value, m_Tires.m_strID);
		}
	}
	public int M_TurboLevel
	{
		get{return GameManager.Instance.M_DataManager.GetLevelUpgradePath(m_Turbo.m_strID);}
		set
		{
			GameManager.Instance.M_DataManager.SetLevelUpgradePath(value, m_Turbo.m_strID);
		}
	}
	public int M_IntakeLevel
	{
		get{return GameManager.Instance.M_DataManager.GetLevelUpgradePath(m_Intake.m_strID);}
		set
		{
			GameManager.Instance.M_DataManager.SetLevelUpgradePath(value, m_Intake.m_strID);
		}
	}
	public int M_NitrousLevel
	{
		get{return GameManager.Instance.M_DataManager.GetLevelUpgradePath(m_Nitrous.m_strID);}
		set
		{
			GameManager.Instance.M_DataManager.SetLevelUpgradePath(value, m_Nitrous.m_strID);
		}
	}
	public int M_BodyLevel
	{
		get{return GameManager.Instance.M_DataManager.GetLevelUpgradePath(m_Body.m_strID);}
		set
		{
			GameManager.Instance.M_DataManager.SetLevelUpgradePath(value, m_Body.m_strID);
		}
	}
	public int M_GearBoxLevel
	{
		get{return GameManager.Instance.M_DataManager.GetLevelUpgradePath(m_GearBox.m_strID);}
		set
		{
			GameManager.Instance.M_DataManager.SetLevelUpgradePath(value, m_GearBox.m_strID);
		}
	}
	public int M_DrivetrainLevel
	{
		get{return GameManager.Instance.M_DataManager.GetLevelUpgradePath(m_Drivetrain.m_strID);}
		set
		{
			GameManager.Instance.M_DataManager.SetLevelUpgradePath(value, m_Drivetrain.m_strID);
		}
	}
	
	/// <summary>
	/// Each read recomputes the sum with ten level lookups, and the backing field only keeps the
	/// last result. Every level must be a valid index into that part's m_liTurnSpeed, or the list
	/// indexer throws. Example: if Handling's entry at its level is 4 and the other nine parts give
	/// 1 each, the result is 4 + 9 = 13.
	/// </summary>
	private int m_TurnSpeed = 0;
	public int M_TurnSpeed
	{
		get
		{
			m_TurnSpeed = m_Handling.m_liTurnSpeed[M_HandlingLevel]
				+ m_Brakes.m_liTurnSpeed[M_BrakesLevel]
				+ m_Engine.m_liTurnSpeed[M_EngineLevel]
				+ m_Tires.m_liTurnSpeed[M_TiresLevel]
				+ m_Turbo.m_liTurnSpeed[M_TurboLevel]
				+ m_Intake.m_liTurnSpeed[M_IntakeLevel]
				+ m_Nitrous.m_liTurnSpeed[M_NitrousLevel]
				+ m_Body.m_liTurnSpeed[M_BodyLevel]
				+ m_GearBox.m_liTurnSpeed[M_GearBoxLevel]
				+ m_Drivetrain.m_liTurnSpeed[M_DrivetrainLevel];
			return m_TurnSpeed;
		}
	}
	
	/// <summary>
	/// Same scheme as M_TurnSpeed, summing each part's m_liNormalSpeed entry at its current level.
	/// </summary>
	private int m_NormalSpeed = 0;
	public int M_NormalSpeed
	{
		get
		{
			m_NormalSpeed = m_Handling.m_liNormalSpeed[M_HandlingLevel]
				+ m_Brakes.m_liNormalSpeed[M_BrakesLevel]
				+ m_Engine.m_liNormalSpeed[M_EngineLevel]
				+ m_Tires.m_liNormalSpeed[M_TiresLevel]
				+ m_Turbo.m_liNormalSpeed[M_TurboLevel]
				+ m_Intake.m_liNormalSpeed[M_IntakeLevel]
				+ m_Nitrous.m_liNormalSpeed[M_NitrousLevel]
				+ m_Body.m_liNormalSpeed[M_BodyLevel]
				+ m_GearBox.m_liNormalSpeed[M_GearBoxLevel]
				+ m_Drivetrain.m_liNormalSpeed[M_DrivetrainLevel];
			return m_NormalSpeed;
		}
	}
	
	/// <summary>
	/// Same scheme again, summing each part's m_liMaxSpeed entry at its current level.
	/// </summary>
	private int m_MaxSpeed = 0;
	public int M_MaxSpeed
	{
		get
		{
			m_MaxSpeed = m_Handling.m_liMaxSpeed[M_HandlingLevel]
				+ m_Brakes.m_liMaxSpeed[M_BrakesLevel]
				+ m_Engine.m_liMaxSpeed[M_EngineLevel]
				+ m_Tires.m_liMaxSpeed[M_TiresLevel]
				+ m_Turbo.m_liMaxSpeed[M_TurboLevel]
				+ m_Intake.m_liMaxSpeed[M_IntakeLevel]
				+ m_Nitrous.m_liMaxSpeed[M_NitrousLevel]
				+ m_Body.m_liMaxSpeed[M_BodyLevel]
				+ m_GearBox.m_liMaxSpeed[M_GearBoxLevel]
				+ m_Drivetrain.m_liMaxSpeed[M_DrivetrainLevel];
			return m_MaxSpeed;
		}
	}
	
	/// <summary>
	/// Float version of the same sum, over m_liAcceleration.
	/// </summary>
	private float m_Acceleration = 0;
	public float M_Acceleration
	{
		get
		{
			m_Acceleration = m_Handling.m_liAcceleration[M_HandlingLevel]
				+ m_Brakes.m_liAcceleration[M_BrakesLevel]
				+ m_Engine.m_liAcceleration[M_EngineLevel]
				+ m_Tires.m_liAcceleration[M_TiresLevel]
				+ m_Turbo.m_liAcceleration[M_TurboLevel]
				+ m_Intake.m_liAcceleration[M_IntakeLevel]
				+ m_Nitrous.m_liAcceleration[M_NitrousLevel]
				+ m_Body.m_liAcceleration[M_BodyLevel]
				+ m_GearBox.m_liAcceleration[M_GearBoxLevel]
				+ m_Drivetrain.m_liAcceleration[M_DrivetrainLevel];
			return m_Acceleration;
		}
	}
	
	//Level upgrade field
	public int m_MaxUpgradeTurnSpeed = 0;
	/// <summary>
	/// Adds the largest entry of each part's m_liTurnSpeed, the highest total the tables allow
	/// regardless of current levels. The getter overwrites the field on every read, so a value
	/// given to the setter or the field lasts only until the next get.
	/// </summary>
	public int M_MaxUpgradeTurnSpeed
	{
		get
		{
			m_MaxUpgradeTurnSpeed = MaxIntValue(m_Handling.m_liTurnSpeed)
				+ MaxIntValue(m_Brakes.m_liTurnSpeed)
				+ MaxIntValue(m_Engine.m_liTurnSpeed)
				+ MaxIntValue(m_Tires.m_liTurnSpeed)
				+ MaxIntValue(m_Turbo.m_liTurnSpeed)
				+ MaxIntValue(m_Intake.m_liTurnSpeed)
				+ MaxIntValue(m_Nitrous.m_liTurnSpeed)
				+ MaxIntValue(m_Body.m_liTurnSpeed)
				+ MaxIntValue(m_GearBox.m_liTurnSpeed)
				+ MaxIntValue(m_Drivetrain.m_liTurnSpeed);
			return m_MaxUpgradeTurnSpeed;
		}
		set{m_MaxUpgradeTurnSpeed = value;}
	}
	
	public int m_MaxUpgradeNormalSpeed = 0;
	/// <summary>
	/// Same ceiling, computed from the m_liNormalSpeed tables.
	/// </summary>
	public int M_MaxUpgradeNormalSpeed
	{
		get
		{
			m_MaxUpgradeNormalSpeed = MaxIntValue(m_Handling.m_liNormalSpeed)
				+ MaxIntValue(m_Brakes.m_liNormalSpeed)
				+ MaxIntValue(m_Engine.m_liNormalSpeed)
				+ MaxIntValue(m_Tires.m_liNormalSpeed)
				+ MaxIntValue(m_Turbo.m_liNormalSpeed)
				+ MaxIntValue(m_Intake.m_liNormalSpeed)
				+ MaxIntValue(m_Nitrous.m_liNormalSpeed)
				+ MaxIntValue(m_Body.m_liNormalSpeed)
				+ MaxIntValue(m_GearBox.m_liNormalSpeed)
				+ MaxIntValue(m_Drivetrain.m_liNormalSpeed);
			return m_MaxUpgradeNormalSpeed;
		}
		set{m_MaxUpgradeNormalSpeed = value;}
	}
	
	public int m_MaxUpgradeMaxSpeed = 0;
	/// <summary>
	/// Same ceiling, computed from the m_liMaxSpeed tables.
	/// </summary>
	public int M_MaxUpgradeMaxSpeed
	{
		get
		{
			m_MaxUpgradeMaxSpeed = MaxIntValue(m_Handling.m_liMaxSpeed)
				+ MaxIntValue(m_Brakes.m_liMaxSpeed)
				+ MaxIntValue(m_Engine.m_liMaxSpeed)
				+ MaxIntValue(m_Tires.m_liMaxSpeed)
				+ MaxIntValue(m_Turbo.m_liMaxSpeed)
				+ MaxIntValue(m_Intake.m_liMaxSpeed)
				+ MaxIntValue(m_Nitrous.m_liMaxSpeed)
				+ MaxIntValue(m_Body.m_liMaxSpeed)
				+ MaxIntValue(m_GearBox.m_liMaxSpeed)
				+ MaxIntValue(m_Drivetrain.m_liMaxSpeed);
			return m_MaxUpgradeMaxSpeed;
		}
		set{m_MaxUpgradeMaxSpeed = value;}
	}
	
	public float m_MaxUpgradeAcceleration = 0;
	/// <summary>
	/// Same ceiling in float, computed from the m_liAcceleration tables.
	/// </summary>
	public float M_MaxUpgradeAcceleration
	{
		get
		{
			m_MaxUpgradeAcceleration = MaxFloatValue(m_Handling.m_liAcceleration)
				+ MaxFloatValue(m_Brakes.m_liAcceleration)
				+ MaxFloatValue(m_Engine.m_liAcceleration)
				+ MaxFloatValue(m_Tires.m_liAcceleration)
				+ MaxFloatValue(m_Turbo.m_liAcceleration)
				+ MaxFloatValue(m_Intake.m_liAcceleration)
				+ MaxFloatValue(m_Nitrous.m_liAcceleration)
				+ MaxFloatValue(m_Body.m_liAcceleration)
				+ MaxFloatValue(m_GearBox.m_liAcceleration)
				+ MaxFloatValue(m_Drivetrain.m_liAcceleration);
			return m_MaxUpgradeAcceleration;
		}
		set{m_MaxUpgradeAcceleration = value;}
	}
	
	/// <summary>
	/// Linear scan for the largest value, seeded with element 0, so an empty list throws at that
	/// first index. Example: [3, 7, 5] starts at 3, takes 7, and keeps 7 past 5. The result is the
	/// highest entry, not the last, so a table need not rise with level.
	/// </summary>
	private int MaxIntValue(List<int> _listElement)
	{
		int _value = _listElement[0];
		
		foreach (int val in _listElement)
		{
			if(val > _value)
			{
				_value = val;
			}
		}
		
		return _value;
	}
	
	/// <summary>
	/// Float twin of MaxIntValue, with the same non-empty requirement.
	/// </summary>
	private float MaxFloatValue(List<float> _listElement)
	{
		float _value = _listElement[0];
		
		foreach (float val in _listElement)
		{
			if(val > _value)
			{
				_value = val;
			}
		}
		
		return _value;
	}
}
