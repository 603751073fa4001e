/// <summary>
/// Shop message conditions and the device types they can target.
/// </summary>
public enum ConditionType
{
	REGISTER_VERSION,
	REGISTER_DATE,
	LAST_LOGIN,
	DEVICE_TYPE,
	RUBY,
	TOTAL_LOGIN
}

public enum DeviceType
{
	ALL,
	IOS,
	ANDROID,
	PC,
	UNKNOWN
}
