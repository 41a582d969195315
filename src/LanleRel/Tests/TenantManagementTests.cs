/*
 * Exercises the tenant page starting from its grid of four rows: adding a tenant, rejecting empty
 * fields, editing with cancel and with save, and the quick search.
 */
using Bunit;
using LanleRel.Client.Pages;

namespace LanleRel.Tests;

public class TenantManagementTests : PageTests
{
    /// <summary>
    /// Leaves the dialog open without saving, so each test either saves or checks the rejection
    /// itself.
    /// </summary>
    private IRenderedComponent<LanleRel.Client.Layout.MainLayout> OpenNewTenant(string name, string contact)
    {
        var cut = RenderPage<TenantManagement>();
        Click(cut, "Neuen Mandant");
        Enter(cut, 0, name);
        Enter(cut, 1, contact);
        return cut;
    }

    [Fact]
    public void NewTenantIsAddedWithNoEmployees()
    {
        var cut = OpenNewTenant("Neue Firma", "Eva Neu");

        Click(cut, "Speichern");

        cut.WaitForAssertion(() => Assert.Contains("Neuer Mandant angelegt.", cut.Markup));
        // A new tenant is active with 0 employees, and the last cell is empty because the actions
        // column holds no text.
        Assert.Equal("Neue Firma|Eva Neu|Aktiv|0|", Rows(cut)[^1]);
        Assert.Empty(cut.FindAll(".mud-dialog"));
    }

    /// <summary>
    /// An empty name and a whitespace-only contact both count as missing.
    /// </summary>
    [Theory]
    [InlineData("", "Eva Neu")]
    [InlineData("Neue Firma", "   ")]
    public void EmptyNameOrContactKeepsTheDialogOpenAndAddsNothing(string name, string contact)
    {
        var cut = OpenNewTenant(name, contact);

        Click(cut, "Speichern");

        cut.WaitForAssertion(() => Assert.Contains("Name und Ansprechpartner sind Pflichtfelder.", cut.Markup));
        Assert.Single(cut.FindAll(".mud-dialog"));
        Assert.Equal(4, Rows(cut).Count);
    }

    [Fact]
    public void EditReplacesTheRowAndCancelLeavesItUnchanged()
    {
        var cut = RenderPage<TenantManagement>();

        EditRow(cut, 1);
        Enter(cut, 0, "SubCorp Holding");
        // Cancel must drop the typed name, so the row keeps its old values until the second edit
        // is saved.
        Click(cut, "Abbrechen");
        Assert.StartsWith("SubCorp AG|Anna Schmidt", Rows(cut)[1]);

        EditRow(cut, 1);
        Enter(cut, 0, "SubCorp Holding");
        Click(cut, "Speichern");

        cut.WaitForAssertion(() => Assert.Contains("Änderungen gespeichert.", cut.Markup));
        Assert.Equal("SubCorp Holding|Anna Schmidt|Aktiv|42|", Rows(cut)[1]);
        Assert.Equal(4, Rows(cut).Count);
    }

    [Fact]
    public void QuickSearchMatchesNameOrContactIgnoringCase()
    {
        var cut = RenderPage<TenantManagement>();

        Search(cut, "ANNA");
        Assert.Equal(new[] { "SubCorp AG" }, Rows(cut).Select(r => r.Split('|')[0]));
        Search(cut, "freelancer");
        Assert.Equal(new[] { "Freelancer Network" }, Rows(cut).Select(r => r.Split('|')[0]));
        // An empty search shows all four rows again.
        Search(cut, "");
        Assert.Equal(4, Rows(cut).Count);
    }
}
