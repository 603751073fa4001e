/*
 * Checks users against filter conditions. GetConditionValue reads one value from the current user
 * info or money, Operation compares its text with the condition's parameter, and the static
 * CheckCondition joins the two. The list overload looks up each filter id in master data and hands
 * each one found to UserInfoService.CheckFilterCondition, stopping at the first that fails.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using com.lanbeto.aya2.flatbuffers.common;
using uFrame.Kernel;

public class UserFilterService : Service<UserFilterService> {
	public UserFilterService() {
	}

	public UserFilter GetMasterFilter(long filterId) {
		return DataService<long, MasterData>.Instance.Get<UserFilter>(filterId);
	}

	/// <summary>
	/// Any exception while reading user data is logged with the condition type, and then, like an
	/// unlisted type, the method yields an empty string.
	/// </summary>
	static object GetConditionValue(ConditionType condition) {
		try {
			UserInfo userInfo = Service<UserInfoService>.Instance.UserInfo;
			UserMoney userMoney = Service<UserMoneyService>.Instance.GetUserMoney();
			switch (condition) {
			case ConditionType.REGISTER_VERSION: {
					return VersionControl.VersionToInt(userInfo.AppVersion);
				}
			case ConditionType.REGISTER_DATE: {
					return userInfo.RegisterDate;
				}
			case ConditionType.LAST_LOGIN: {
					return userInfo.LastPlayDate;
				}
			case ConditionType.DEVICE_TYPE: {
					return VersionControl.GetDeviceType();
				}
			case ConditionType.RUBY: {
					return userMoney.Ruby;
				}
			case ConditionType.TOTAL_LOGIN: {
					return userInfo.TotalLogin;
				}
			}
		} catch(Exception ex) {
			Debug.LogError(string.Format("Exception: {0}  \r\n  ConditionType: {1}", ex.Message, condition));
		}
		return string.Empty;
	}

	/// <summary>
	/// Equality tests compare exact text while ordering tests compare ToLong values: "010" EQUAL_TO
	/// "10" is false, yet LESS_THAN_OR_EQUAL holds.
	/// </summary>
	static bool Operation(object objA, ConstraintType operation, string strB) {
		var strA = objA.ToString();
		var a = strA.ToLong();
		var b = strB.ToLong();
		switch (operation) {
		case ConstraintType.LESS_THAN: {
				return a < b;
			}
		case ConstraintType.EQUAL_TO: {
				return strA.Equals(strB);
			}
		case ConstraintType.NOT_EQUAL_TO: {
				return strA != strB;
			}
		case ConstraintType.GREATER_THAN: {
				return a > b;
			}
		case ConstraintType.LESS_THAN_OR_EQUAL: {
				return a <= b;
			}
		case ConstraintType.GREATER_THAN_OR_EQUAL: {
				return a >= b;
			}
		}
		// An operator not listed above always fails.
		return false;
	}

	public static bool CheckCondition(FilterCondition condition) {
		var condVal = GetConditionValue(condition.Type);
		return Operation(condVal, condition.Operator, condition.Param);
	}

	/// <summary>
	/// A null or empty list passes, and ids with no master filter are skipped rather than failing.
	/// </summary>
	public bool CheckCondition(List<long> userFilterIds) {
		if(userFilterIds != null) {
			foreach(var item in userFilterIds) {
				var masterFilter = GetMasterFilter(item);
				if(masterFilter != null ) {
					if (!Service<UserInfoService>.Instance.CheckFilterCondition(masterFilter)) {
						return false;
					}
				}
			}
		}
		return true;
	}
}
