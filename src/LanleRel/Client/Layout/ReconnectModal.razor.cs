/*
 * Renders a module script tag followed by a fixed dialog fragment, both built by hand rather than
 * through child components. The dialog is emitted as one raw markup string, so the renderer treats
 * it as static content and never diffs its inside. Its messages and buttons differ only by their
 * ids and class names, which decide what other code shows or wires up.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace LanleRel.Client.Layout;

public class ReconnectModal : ComponentBase
{
    /// <summary>
    /// Added as a value-less attribute to the script element. Every element in DialogMarkup carries
    /// the same literal, so the two must change together.
    /// </summary>
    private const string ScopeAttribute = "b-4v5fhrpsm8";

    /// <summary>
    /// Each paragraph and button lists one or more "-visible" classes naming the state in which it
    /// is meant to appear. For example, the Resume button carries both the pause and resume-failed
    /// classes, so it belongs to either state.
    /// </summary>
    private const string DialogMarkup =
        "<dialog id=\"components-reconnect-modal\" data-nosnippet b-4v5fhrpsm8>" +
        "<div class=\"components-reconnect-backdrop\" b-4v5fhrpsm8>" +
        "<section class=\"components-reconnect-surface\" aria-live=\"assertive\" aria-atomic=\"true\" b-4v5fhrpsm8>" +
        "<header class=\"components-reconnect-header\" b-4v5fhrpsm8>" +
        "<span class=\"components-reconnect-status-dot\" aria-hidden=\"true\" b-4v5fhrpsm8></span>\n                " +
        "<h2 b-4v5fhrpsm8>Connection Interrupted</h2></header>\n\n            " +
        "<p class=\"components-reconnect-supporting\" b-4v5fhrpsm8>\n                Your current session is still open. We'll keep trying to restore it.\n            </p>\n\n            " +
        "<div class=\"components-rejoin-loader components-reconnect-first-attempt-visible components-reconnect-repeated-attempt-visible\" aria-hidden=\"true\" b-4v5fhrpsm8><div b-4v5fhrpsm8></div>\n                " +
        "<div b-4v5fhrpsm8></div>\n                " +
        "<div b-4v5fhrpsm8></div></div>\n\n            " +
        "<p class=\"components-reconnect-first-attempt-visible components-reconnect-message\" b-4v5fhrpsm8>\n                Rejoining the server...\n            </p>\n            " +
        "<p class=\"components-reconnect-repeated-attempt-visible components-reconnect-message\" b-4v5fhrpsm8>\n                Rejoin failed. Trying again in <span id=\"components-seconds-to-next-attempt\" b-4v5fhrpsm8></span>s.\n            </p>\n            " +
        "<p class=\"components-reconnect-failed-visible components-reconnect-message components-reconnect-danger\" b-4v5fhrpsm8>\n                Failed to rejoin. Retry now or reload the page.\n            </p>\n\n            " +
        "<p class=\"components-pause-visible components-reconnect-message\" b-4v5fhrpsm8>\n                The session has been paused by the server.\n            </p>\n            " +
        "<p class=\"components-resume-failed-visible components-reconnect-message components-reconnect-danger\" b-4v5fhrpsm8>\n                Failed to resume the session. Retry now or reload the page.\n            </p>\n\n            " +
        "<div class=\"components-reconnect-actions\" b-4v5fhrpsm8><button id=\"components-reconnect-button\" class=\"components-reconnect-failed-visible\" type=\"button\" b-4v5fhrpsm8>\n                    Retry\n                </button>\n                " +
        "<button id=\"components-resume-button\" class=\"components-pause-visible components-resume-failed-visible\" type=\"button\" b-4v5fhrpsm8>\n                    Resume\n                </button></div></section></div></dialog>";

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Sequence numbers 0 to 5 are fixed literals so the renderer can match this tree against
        // the previous render.
        builder.OpenElement(0, "script");
        builder.AddAttribute(1, "type", "module");
        // The path is looked up in the component's Assets collection, which yields the URL to emit
        // for that static asset.
        builder.AddAttribute(2, "src", Assets["Layout/ReconnectModal.razor.js"]);
        builder.AddAttribute(3, ScopeAttribute);
        builder.CloseElement();
        builder.AddMarkupContent(4, "\n\n");
        // Inserted verbatim without encoding, after a blank-line spacer.
        builder.AddMarkupContent(5, DialogMarkup);
    }
}
