# Builds the native stand-ins (stubs/) and the .NET projects, and runs the tests or the program.
#   make test   build everything and run all tests (under xvfb-run: the tests create controls)
#   make run    build and start TelveNix.exe against the simulated meter
APP_OUT = TelveNix/bin/Debug/net48

.PHONY: build test run
build:
	$(MAKE) -C stubs
	dotnet build TelveNix.sln
	cp stubs/bin/*.so $(APP_OUT)/

test: build
	METER_CONTROL=$(CURDIR)/tests/TelveNix.Tests/bin/meter.ctl xvfb-run -a dotnet test tests/TelveNix.Tests --no-build

run: build
	cd $(APP_OUT) && if [ -n "$$DISPLAY" ]; then mono TelveNix.exe; else xvfb-run -a -s "-screen 0 1280x900x24" mono TelveNix.exe; fi
