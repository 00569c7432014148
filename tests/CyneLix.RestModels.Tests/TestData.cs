/*
 * Each call to Response reads Data/policyresponse.json from the test output folder into a new
 * instance, so tests never share state. Form places every given field in one StandardPanel on one
 * Frame and hands the form the response last.
 */
using System;
using System.IO;
using System.Text.Json;
using CyneLix.RestModels.Models;
using CyneLix.RestModels.QuoteDisplayModel;

namespace CyneLix.RestModels.Tests
{
    /// <summary>
    /// Loads the shared policy response and binds quote forms to it as a caller does.
    /// </summary>
    static class TestData
    {
        public static HandlePolicyResponse Response(bool bind = true)
        {
            var json = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Data", "policyresponse.json"));
            var response = JsonSerializer.Deserialize<HandlePolicyResponse>(json);
            // Skipping binding lets a test change the product before the references are built.
            if (bind) response.SetupOrRefreshFieldToFieldValueReferences();
            return response;
        }

        public static QuoteForm Form(HandlePolicyResponse response, params BaseField[] fields)
        {
            var panel = new StandardPanel();
            panel.Fields.AddRange(fields);
            var form = new QuoteForm();
            form.Frames.Add(new Frame { Panels = { panel } });
            // Runs after the fields are added so that each of them gets the response. Fields added
            // later need another call.
            form.SetAllPolicyResponse(response);
            return form;
        }
    }
}
