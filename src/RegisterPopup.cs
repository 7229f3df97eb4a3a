/*
 * A fixed 440 by 580 screen, centred on the canvas and reached through a lazily created shared
 * instance. Its update, input and paint steps defer to the base screen.
 */
namespace MelveLor
{
	public class RegisterPopup : MyScreen
	{
		public static RegisterPopup gI()
		{
			if (RegisterPopup.me == null)
			{
				RegisterPopup.me = new RegisterPopup();
			}
			return RegisterPopup.me;
		}

		public RegisterPopup()
		{
			this.w = 440;
			this.h = 580;
			// Centres on the canvas; a 1280 wide canvas gives x 420.
			this.x = (CanvasBraroLin.w - this.w) / 2;
			this.y = (CanvasBraroLin.h - this.h) / 2;
		}

		public override void Update()
		{
			base.Update();
		}

		public override void UpdateKey()
		{
			base.UpdateKey();
		}

		public override void Paint(MyGraphics g)
		{
			base.Paint(g);
		}

		private TField tfUser;

		private TField tfPass;

		private TField tfEmail;

		private TField tfNickName;

		private string sGender;

		private string referral_Code;

		private string ip_Address;

		private string country_Code;

		private string country_Name;

		public static RegisterPopup me;
	}
}
