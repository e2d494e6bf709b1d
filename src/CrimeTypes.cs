/// <summary>
/// Names crime deeds numbered from 715 and crime levels numbered from 552.
/// </summary>
[System.Serializable]
public enum CriminalDeedType { None=715, StolePledge, RefusedToPayTaxes, KeepingIllegalItems, StartedFight, Murdered }
public enum CrimeLevel {Low = 552, Medium, High}
