/// <summary>
/// An achievement is an objective; it is reported (once) when all its targets hold.
/// </summary>
public class Achievement : Objective {
	public const double COMPLETED_PERCENT = 100;

	private int _points;
	private bool _reported;

	public Achievement(string idIn, int pointsIn) : base(idIn, true) {
		_points = pointsIn;
	}

	public int points {
		get { return _points; }
	}

	/// <summary>
	/// Set once the platform has the achievement completed, or it was reported this session.
	/// </summary>
	public bool reported {
		get { return _reported; }
		set { _reported = value; }
	}

	public override void TargetUpdated(ObjectiveTarget target) {
		ReportIfCompleted();
	}

	public void ReportIfCompleted() {
		if (!_reported && isCompleted) {
			_reported = true;
			Singleton<AchievementManager>.Instance.achievementManagerImplementation.ReportProgress(id, COMPLETED_PERCENT);
		}
	}
}
