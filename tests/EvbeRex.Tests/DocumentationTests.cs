/*
 * Tests the documentation store served by the running application's main form. The tests check
 * that pages render to HTML by their content type, and that markdown image references resolve
 * against store images by their current name. They also check that pages, images and the home page
 * survive a project save and load, and that removal drops entries and clears the home page. All
 * tests share that one store and project manager, so the constructor and Dispose each call New on
 * the project to start and leave it empty. Each test instance gets its own temporary folder for
 * saved projects.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using Xunit;
using ZENVAREL.CoreInterface;
using ZENVAREL.Project;
using ZENVAREL.Services;
using ZENVAREL.Storage;

namespace EvbeRex.Tests
{
    // The project documentation store as the documentation installer registers it in the program.
    public class DocumentationTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance keeps the folders of different tests apart, and Dispose
        /// deletes the folder with everything in it.
        /// </summary>
        private readonly string m_Dir = Path.Combine(Path.GetTempPath(), "evberex-docs-" + Guid.NewGuid().ToString("N"));
        private readonly DocumentationStore m_Store;
        private readonly IProjectManager m_Project;

        public DocumentationTests()
        {
            Directory.CreateDirectory(m_Dir);
            // The application id is set only when none is set yet, so a later test instance leaves
            // the existing id alone.
            if (string.IsNullOrEmpty(AppServices.Id)) AppServices.SetId("MLP", false);
            // The store and project manager are fetched from the application's main form rather
            // than built here, so their state carries over from one test to the next.
            var site = ((frmMain)ZENVAREL.GardeRa.Application.Context.MainForm).Site;
            m_Store = (DocumentationStore)site.GetService(typeof(IDocumentationStore));
            m_Project = (IProjectManager)site.GetService(typeof(IProjectManager));
            // Starting a new project clears any pages and images a previous test left behind.
            m_Project.New();
        }

        public void Dispose()
        {
            m_Project.New();
            Directory.Delete(m_Dir, true);
        }

        private Page AddPage(string strName, string strContent, PageContentType pct)
        {
            // AddPage takes no arguments, and the new page is taken as the last one, so the helper
            // depends on the store appending at the end.
            m_Store.AddPage();
            var page = m_Store.Pages.Last();
            page.Update(strName, strContent, pct);
            return page;
        }

        [Theory]
        [InlineData(PageContentType.Text, "a <b> & c", "<pre>\r\na &lt;b&gt; &amp; c")]
        [InlineData(PageContentType.Html, "<p>a <b>bold</b></p>", "<p>a <b>bold</b></p>")]
        [InlineData(PageContentType.MarkDown, "# Title\n\nsome *text*", "<h1 id=\"title\">Title</h1>")]
        public void PageHtmlFollowsItsContentType(PageContentType pct, string strContent, string strExpected)
        {
            var page = AddPage("p", strContent, pct);
            // The expected text is written with CRLF and converted to this platform's newline
            // before the search; for Text content the HTML puts the escaped content inside a pre
            // block.
            Assert.Contains(strExpected.Replace("\r\n", Environment.NewLine), page.AsHtml());
        }

        // A markdown image names a store image: it is embedded as data, under its new name after a
        // rename; a name no image has stays as written.
        [Fact]
        public void MarkdownImagesAreFoundByTheirCurrentName()
        {
            m_Store.AddImage(new Bitmap(3, 2), "logo.png");
            var image = m_Store.Images.Single();
            var page = AddPage("p", "![a](logo.png) ![b](board.png)", PageContentType.MarkDown);
            // logo.png matches the added image, so it is embedded as data, while board.png matches
            // nothing and its src stays as written.
            Assert.Contains("src=\"data:image/png;base64,", page.AsHtml());
            Assert.Contains("src=\"board.png\"", page.AsHtml());

            image.Update("board.png", image.Image);

            Assert.Contains("src=\"logo.png\"", page.AsHtml());
            Assert.DoesNotContain("src=\"board.png\"", page.AsHtml());
        }

        [Fact]
        public void PagesImagesAndHomePageComeBackWithTheProject()
        {
            AddPage("Intro", "plain", PageContentType.Text);
            var home = AddPage("Home", "# Hello\n![logo](logo.png)", PageContentType.MarkDown);
            m_Store.HomePage = home;
            m_Store.AddImage(new Bitmap(5, 4), "logo.png");
            string strProject = Path.Combine(m_Dir, "project.mlpz");
            m_Project.SaveAs(strProject, true);
            // After the save, New must leave the store empty, so what the asserts below find can
            // only have come from the saved file.
            m_Project.New();
            Assert.Empty(m_Store.Pages);

            m_Project.Load(strProject);

            Assert.Equal(new[] { "Intro", "Home" }, m_Store.Pages.Select(x => x.ContentName));
            // The loaded home page is compared by InstanceId because it is a different object from
            // the page that was saved.
            Assert.Equal(home.InstanceId, m_Store.HomePage.InstanceId);
            Assert.Equal(PageContentType.MarkDown, m_Store.HomePage.ContentType);
            Assert.Equal(home.Content, m_Store.HomePage.Content);
            var image = m_Store.Images.Single();
            Assert.Equal("logo.png", image.ContentName);
            Assert.Equal(new Size(5, 4), image.Image.Size);
            // The data URI shows that the markdown's reference to logo.png still finds the
            // reloaded image.
            Assert.Contains("data:image/png;base64,", m_Store.HomePage.AsHtml());
        }

        [Fact]
        public void RemovingThePageOrImageDropsItAndTheHomePage()
        {
            var home = AddPage("Home", "x", PageContentType.Text);
            m_Store.HomePage = home;
            m_Store.AddImage(new Bitmap(1, 1), "i");
            bool bDisposed = false;
            // The flag shows that RemovePage disposes the page it removes.
            home.Disposed += (s, e) => bDisposed = true;

            m_Store.RemovePage(home);
            m_Store.RemoveImage(m_Store.Images.Single());

            Assert.True(bDisposed);
            Assert.Null(m_Store.HomePage);
            Assert.Empty(m_Store.Pages);
            Assert.Empty(m_Store.Images);
        }
    }
}
