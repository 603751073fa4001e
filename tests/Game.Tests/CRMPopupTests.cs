/*
 * Drives the partner event popup from loading to joining. Master events and the user record are
 * put first, and the user's CRM events are loaded through CRMService; only then is the kernel
 * started with SocialSubSystemLoader and the popup shown. Parts of the popup are found by their
 * paths in the prefab, and taps go through the EventSystem. The detail view model is created by
 * hand and handed to the OpenPopupCommand that the row tap publishes.
 */
using System;
using System.Collections.Generic;
using uFrame.Kernel;
using uFrame.MVVM;
using uFrame.MVVM.Views;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    // The partner (CRM) events: the events the start loads (CRM_GET_EVENT) sort the master events
    // into the popup's lists; a row opens its detail, whose join asks the server stand-in and shows
    // the request sent; a full event shows its full status and offers no join.
    [Collection("Engine")]
    public class CRMPopupTests : IDisposable
    {
        /// <summary>
        /// _support answers each named request with its fixed JSON. The CRM_JOIN_EVENT answer
        /// carries masterEventId 1 and status NEW, which the last assertion reads back for event 1.
        /// </summary>
        private readonly SocialSupport _support = new SocialSupport(
            ("CRM_GET_EVENT", "{\"userCRMEvents\":[]}"),
            ("CRM_JOIN_EVENT", "{\"userCRMEvent\":{\"masterEventId\":1,\"deviceType\":\"ANDROID\",\"eventStatus\":\"NEW\",\"listReward\":[]}}"));

        public void Dispose()
        {
            _support.Dispose();
        }

        /// <summary>
        /// Builds one MasterCRMEvent record as JSON. The full flag sets IsFullMemberReception,
        /// which the test shows decides that the popup lists the event under EndEvents rather than
        /// CurrentEvents.
        /// </summary>
        private static string Event(long id, string name, bool full)
        {
            return "{\"type\":\"MasterCRMEvent\",\"data\":{\"id\":" + id + ",\"Name\":\"" + name + "\",\"EventType\":\"Reception\",\"PartnerADRID\":1,\"StartDate\":0,"
                + "\"EndDate\":4102444800000,\"UserFilters\":[],\"PartnerTriggers\":[],\"AppTriggers\":[],\"NumberFullMember\":5,\"IsFullMemberReception\":" + (full ? "true" : "false") + "}}";
        }

        [Fact]
        public void AnEventRowOpensItsDetailWhoseJoinShowsTheRequestSent()
        {
            _support.Login();
            SocialSupport.PutUser("{\"UserInfo\":{\"1\":{\"_id\":1,\"nickname\":\"Player\"}}}");
            SocialSupport.PutMaster(Event(1, "Open event", false), Event(2, "Full event", true),
                "{\"type\":\"MasterCRMPartner\",\"data\":{\"id\":1,\"CampaignCode\":\"C1\"}}", "{\"type\":\"MasterCRMConfig\",\"data\":{\"id\":1}}");
            bool loaded = false;
            // The callback only sets loaded; RunUntil then waits until the load's callback has
            // run, before the kernel exists.
            Service<CRMService>.Instance.GetUserCRMEvents(() => loaded = true);
            TestSupport.RunUntil(() => loaded);
            var kernel = new GameObject("Kernel");
            kernel.AddComponent<uFrameKernel>();
            kernel.AddComponent<SocialSubSystemLoader>();
            TestSupport.RunUntil(() => uFrameKernel.IsKernelLoaded);

            var list = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("CRMPopup"), MVVMKernelExtensions.CreateViewModel<CRMPopupViewModel>());
            list.AfterShow();
            // The lists fill after AfterShow, so the test waits for the EndEvents content to hold
            // exactly one row before reading it.
            TestSupport.RunUntil(() => list.transform.Find("Tabs/EndEvents/List/Content").childCount == 1);
            Assert.Equal("Full event", list.transform.Find("Tabs/EndEvents/List/Content").GetChild(0).Find("Name").GetComponent<Text>().text);
            var row = list.transform.Find("Tabs/CurrentEvents/List/Content").GetChild(0);
            Assert.Equal("Open event", row.Find("Name").GetComponent<Text>().text);

            var opened = new List<OpenPopupCommand>();
            // The subscription is held only around the tap, so opened collects just the
            // OpenPopupCommand that this tap publishes.
            using (uFrameKernel.EventAggregator.GetEvent<OpenPopupCommand>().Subscribe(c => opened.Add(c)))
                EventSystem.Tap(row.gameObject);
            var detail = MVVMKernelExtensions.CreateViewModel<CRMDetailPopupViewModel>();
            // OnCreatedViewModel is the setup the row's command carries for the detail; calling it
            // by hand shows that it gives the detail event 1.
            opened[0].OnCreatedViewModel(detail);
            Assert.Equal(1, detail.CRMEvent.Id);

            var view = new GameObject("Layer").transform.InstantiateView(Resources.Load<GameObject>("CRMDetailPopup"), detail);
            view.AfterShow();
            var join = view.transform.Find("Content/Joint/ButtonJoin").gameObject;
            Assert.True(join.activeInHierarchy);
            ButtonCommon.Reset();
            EventSystem.Tap(join);
            // The join button hides once the join's answer is handled. The status text then reads
            // CRM_STATUS_NEW filled with the event's name, and CRMService holds NEW for event 1.
            TestSupport.RunUntil(() => !join.activeInHierarchy);
            Assert.Equal(string.Format(GameDefine.CRM_STATUS_NEW, "Open event"), view.transform.Find("Content/CRMStatus/ContentStatus").GetComponent<Text>().text);
            Assert.Equal(UserCRMEventStatus.NEW, Service<CRMService>.Instance.Get(1).EventStatus);
        }
    }
}
