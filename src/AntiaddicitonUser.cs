/*
 * Plain data record of a user's ID card, age, play time and spending.
 */
using UnityEngine;

public class AntiaddicitonUser  {
	public string idCard;
	public int age;
	public double toDayGameTime;
	public int toMonthSpendMoney;
	public string toDayFristLoginDateTime;
}
