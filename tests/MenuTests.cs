// Start and menu (Menu04): the program starts on the main page, and the main page's buttons open their
// pages, whose Back returns to the main page.
using System.Linq;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class MenuTests
	{
		static SCR_Menu04_Page[] Shown(SCR_Menu04_Controller menu)
		{
			return menu.m_Pages.Where(p => p.gameObject.active).ToArray();
		}

		[Fact]
		public void StartShowsTheMainPage()
		{
			using (TestGame game = new TestGame())
			{
				SCR_Menu04_Controller menu = TestGame.Find<SCR_Menu04_Controller>();
				Assert.Equal(new[] { menu.m_Pages[(int)eMenuPages.eMP_Main] }, Shown(menu));
				Assert.Contains("page    MenuPage_Main", game.Screen());
				Assert.Contains("button  6 Button_Store", game.Screen());
			}
		}

		[Fact]
		public void EachMainButtonOpensItsPageAndBackReturns()
		{
			using (TestGame game = new TestGame())
			{
				SCR_Menu04_Controller menu = TestGame.Find<SCR_Menu04_Controller>();
				SCR_Menu04_Page main = menu.m_Pages[(int)eMenuPages.eMP_Main];
				foreach (SCR_Menu04_Button_SwitchPage button in main.m_Buttons)
				{
					game.Tap(button);
					SCR_Menu04_Page page = menu.m_Pages[(int)button.m_PageToSwitchTo];
					Assert.Equal(new[] { page }, Shown(menu));
					Assert.Contains("page    " + page.name, game.Screen());

					game.Tap(page.m_Buttons[0]);
					Assert.Equal(new[] { main }, Shown(menu));
				}
			}
		}
	}
}
