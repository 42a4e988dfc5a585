/// <summary>
/// Twelve task kinds, from Eat through GrowUp, with None last.
/// </summary>
public enum TaskType{
	Eat,
	KillPeacefulAnimal,
	KillPredator,
	KillBoss,
	FindFemale,
	MoveFemaleToHome,
	MakeAChild,
	GrowAChild,
	GetChildToAGroup,
	GrowToAdult,
	GrowUp,
	None
}
