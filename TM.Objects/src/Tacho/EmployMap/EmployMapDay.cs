/*
 * Records one day of an employment map: whether the member was employed, had tachograph data, is
 * stored locally and matched a vehicle, plus what the server holds for that day. Two rules guard
 * the employed flag: once it is employed with a vehicle match it cannot change, and it changes
 * only while the server state is NotOnServer.
 */
using System;

namespace TM.Objects.Tacho.EmployMap
{
	public class EmployMapDay
	{
		private DateTime day;
		private bool employed;
		private bool tachoData;
		private bool inDatabase;
        private bool vehMatch;
		private MapServerStates serverState = MapServerStates.NotOnServer;

		public EmployMapDay(DateTime day, bool employed, bool tachoData, MapServerStates serverState, bool inDatabase, bool vehMatch)
		{
			this.day = day;
			this.employed = employed;
			this.tachoData = tachoData;
            this.vehMatch = vehMatch;
			this.serverState = serverState;
			this.inDatabase = inDatabase;
		}

		public DateTime Day
		{ get { return day; } }

		public bool Employed
		{ 
			get { return employed; }
			set
			{
                // The server state is checked here, so setting ServerState first freezes Employed;
                // EmployMap.addEmployed relies on assigning Employed before ServerState.
                if (employed && vehMatch)
                    return;         //vehicle matching overrides everything
				if (serverState == MapServerStates.NotOnServer)
					employed = value;
			}
		}

		public bool TachoData
		{ 
			get { return tachoData; }
			set { tachoData = value; }
		}
		
		public MapServerStates ServerState
		{ 
			get { return serverState; }
			set { serverState = value; }
		}

		public bool InDatabase
		{ 
			get { return inDatabase; } 
			set { inDatabase = value; }
		}

        public bool VehicleMatch
        {
            get { return vehMatch; }
        }

        internal void SetVehicleMatch(bool vehMatch)
        {
            // only set true
            if (this.vehMatch)
                return;  //don't unset it
            this.vehMatch = vehMatch;
        }

		public bool EmployedOnServer
		{ 
			get 
			{
				// NotEmployed and NotOnServer both give false.
				if (serverState == MapServerStates.Employed)
					return true;
				else
					return false;
			}
		}
	}
}
