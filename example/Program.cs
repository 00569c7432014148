/*
 * Loads a quote form and a policy response from JSON files, taken from the first two arguments or
 * else from beside the executable. It binds the response into the form and prints each field's
 * visibility and validity. It then prints a template filled from the response and the client
 * checks. Fields are read only after SetAllPolicyResponse has run.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using CyneLix.RestModels.Models;
using CyneLix.RestModels.QuoteDisplayModel;
using CyneLix.RestModels.Validation;

// Reads a quote form and a policy response, binds them and prints what a quote page would show.
var formPath = args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "quoteform.json");
var responsePath = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "policyresponse.json");

var form = JsonSerializer.Deserialize<QuoteForm>(File.ReadAllText(formPath));
var response = JsonSerializer.Deserialize<HandlePolicyResponse>(File.ReadAllText(responsePath));
form.SetAllPolicyResponse(response);

Console.WriteLine($"{form.BrandName} ({form.Category}), sida: {form.ActiveFrame.GetNavTitle}");
// Frames, panels and fields are flattened in order, so every field of every page is listed, not
// only those of the active page.
foreach (var field in form.Frames.SelectMany(f => f.Panels).SelectMany(p => p.Fields))
{
    Console.WriteLine($"  {field.GetFieldName()}: synlig={field.IsVisible}, giltig={field.IsValid} {string.Join(" ", field.CustomValidationMessages)}");
}
Console.WriteLine($"Formuläret giltigt: {form.IsValid}");
Console.WriteLine(response.ExpandTemplateString("Omfattning {{recommendation}}, {{policy.annualpremiumgross}} kr per år ({{covername}})"));

var client = new ClientValidator().Validate(response.client);
Console.WriteLine($"Kunden giltig: {client.IsValid} {string.Join(" ", client.Errors.Select(e => e.ErrorMessage))}");
var ssn = Personnummer.Parse(response.client.organizationno);
Console.WriteLine($"Personnummer {ssn.Format(longFormat: true)}: {(ssn.IsFemale ? "kvinna" : "man")}");
