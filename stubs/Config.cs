// Stand-in for the kairo framework's build configuration (kairo.common.cfg.Config). This is the
// trial build: TRIAL_VERSION stays true.
namespace kairo.common.cfg
{
	public static class Config
	{
		public const bool PRINT = true;
		public const bool DEBUG = false;
		public const bool DEBUG_CMD = false;
		public const bool TRIAL_VERSION = true;
	}
}
