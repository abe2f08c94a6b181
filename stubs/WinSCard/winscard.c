/*
 * Stand-in for the PC/SC smart-card library (winscard.dll / pcsc-lite) that 023's WinSCard class
 * calls. It is not the real library: it is one plain reader, "TM Stand-in Reader 0", whose card is
 * a tachograph card download file (.DDD). The reader exists when the environment variable
 * TM_CARD_READER names a folder; a card is inserted while that folder holds a .ddd file (the first
 * by name). The card answers the APDUs a card reader program sends from the file's contents:
 * SELECT by DF name (the Gen1 tachograph application FF 54 41 43 48 4F, the Gen2 one FF 53 4D 52 44
 * 54 when the file holds Gen2 files) and SELECT EF, READ BINARY, PERFORM HASH OF FILE (80 2A 90 00)
 * and PSO COMPUTE DIGITAL SIGNATURE (00 2A 9E 9A), which gives the signature the file holds for
 * the hashed EF, and UPDATE BINARY, which changes the card in memory only (for the session).
 * EF Card_Download (05 0E) exists on the card even when the file holds none (4 zero bytes).
 * The calls take the types the program declares (32-bit handles and lengths).
 */
#include <dirent.h>
#include <stdint.h>
#include <stdio.h>
#include <stdlib.h>
#include <string.h>

#define OK 0u
#define E_INVALID_HANDLE 0x80100003u
#define E_NO_SMARTCARD 0x8010000Cu
#define E_READER_UNAVAILABLE 0x80100017u
#define E_NO_READERS_AVAILABLE 0x8010002Eu
#define E_UNSUPPORTED_FEATURE 0x80100022u

#define MAXEF 64
#define RESP_MAX 258 /* 256 data bytes and the status word */

typedef struct { int fid, dir; unsigned char *data, *sig; int len, siglen; } ef_t;

static const char READERS[] = "TM Stand-in Reader 0\0";
static const char GROUPS[] = "SCard$DefaultReaders\0";
static const unsigned char AID_G1[] = {0xFF, 0x54, 0x41, 0x43, 0x48, 0x4F};
static const unsigned char AID_G2[] = {0xFF, 0x53, 0x4D, 0x52, 0x44, 0x54};
static const unsigned char ATR[] = {0x3B, 0x80, 0x80, 0x01, 0x01};

static ef_t efs[MAXEF];
static int nefs, curdir, curef = -1, hashed = -1, hasg2;
static char buf[64];

static void unload(void)
{
	for (int i = 0; i < nefs; i++) { free(efs[i].data); free(efs[i].sig); }
	nefs = 0; curdir = 0; curef = hashed = -1; hasg2 = 0;
}

/* The .ddd file in the reader's folder, or 0 when the folder holds none. */
static int cardfile(char *path, size_t n)
{
	const char *dir = getenv("TM_CARD_READER");
	struct dirent **list;
	int found = 0, count;
	if (!dir) return 0;
	count = scandir(dir, &list, NULL, alphasort);
	for (int i = 0; i < count; i++) {
		size_t l = strlen(list[i]->d_name);
		if (!found && l > 4 && strcasecmp(list[i]->d_name + l - 4, ".ddd") == 0) {
			snprintf(path, n, "%s/%s", dir, list[i]->d_name);
			found = 1;
		}
		free(list[i]);
	}
	if (count >= 0) free(list);
	return found;
}

static ef_t *find(int fid, int dir)
{
	for (int i = 0; i < nefs; i++) if (efs[i].fid == fid && efs[i].dir == dir) return &efs[i];
	return NULL;
}

/* The file's blocks: file id (2), appendix (1: 0 data, 1 signature; 2 and 3 the Gen2 ones), length (2), bytes. */
static int load(const char *path)
{
	FILE *f = fopen(path, "rb");
	unsigned char h[5];
	if (!f) return 0;
	unload();
	while (fread(h, 1, 5, f) == 5 && nefs < MAXEF) {
		int fid = h[0] << 8 | h[1], app = h[2], len = h[3] << 8 | h[4];
		int dir = (fid == 0x0002 || fid == 0x0005) ? 0 : (app >= 2 ? 2 : 1);
		unsigned char *d = malloc(len ? len : 1);
		if (fread(d, 1, len, f) != (size_t)len) { free(d); break; }
		if (app >= 2) hasg2 = 1;
		ef_t *e = find(fid, dir);
		if (!e) { e = &efs[nefs++]; memset(e, 0, sizeof *e); e->fid = fid; e->dir = dir; }
		if (app & 1) { free(e->sig); e->sig = d; e->siglen = len; }
		else { free(e->data); e->data = d; e->len = len; }
	}
	fclose(f);
	return 1;
}

static uint32_t answer(unsigned char *out, const unsigned char *data, int n, int sw)
{
	if (n > RESP_MAX - 2) n = RESP_MAX - 2;
	if (n > 0) memcpy(out, data, n);
	out[n] = sw >> 8; out[n + 1] = sw & 0xFF;
	return n + 2;
}

static uint32_t apdu(const unsigned char *c, uint32_t n, unsigned char *out)
{
	int cla = c[0], ins = n > 1 ? c[1] : 0, p1 = n > 2 ? c[2] : 0, p2 = n > 3 ? c[3] : 0;
	int lc = n > 5 ? c[4] : 0, le = n == 5 ? c[4] : (n > 5 + (uint32_t)lc ? c[5 + lc] : 0);
	const unsigned char *d = c + 5;
	ef_t *e = curef >= 0 ? &efs[curef] : NULL;
	if (n < 4) return answer(out, NULL, 0, 0x6700);
	if (ins == 0xA4 && p1 == 0x04) {
		if (lc == 6 && memcmp(d, AID_G1, 6) == 0) { curdir = 1; curef = -1; return answer(out, NULL, 0, 0x9000); }
		if (lc == 6 && memcmp(d, AID_G2, 6) == 0 && hasg2) { curdir = 2; curef = -1; return answer(out, NULL, 0, 0x9000); }
		return answer(out, NULL, 0, 0x6A82);
	}
	if (ins == 0xA4 && (p1 == 0x02 || p1 == 0x00) && lc == 2) {
		int fid = d[0] << 8 | d[1];
		if (fid == 0x3F00) { curdir = 0; curef = -1; return answer(out, NULL, 0, 0x9000); }
		ef_t *f = find(fid, curdir);
		if (!f && fid == 0x050E && curdir > 0 && nefs < MAXEF) {
			f = &efs[nefs++]; memset(f, 0, sizeof *f); f->fid = fid; f->dir = curdir; f->len = 4; f->data = calloc(4, 1);
		}
		if (!f || !f->data) return answer(out, NULL, 0, 0x6A82);
		curef = (int)(f - efs);
		return answer(out, NULL, 0, 0x9000);
	}
	if (ins == 0xB0 && (cla & 0x0C) == 0) {
		int off = (p1 & 0x7F) << 8 | p2, want = le ? le : 256;
		if (!e) return answer(out, NULL, 0, 0x6986);
		if (off > e->len) return answer(out, NULL, 0, 0x6B00);
		if (want > e->len - off) want = e->len - off;
		return answer(out, e->data + off, want, 0x9000);
	}
	if (ins == 0xD6 && (cla & 0x0C) == 0) {
		int off = (p1 & 0x7F) << 8 | p2;
		if (!e) return answer(out, NULL, 0, 0x6986);
		if (off + lc > e->len) return answer(out, NULL, 0, 0x6700);
		memcpy(e->data + off, d, lc);
		return answer(out, NULL, 0, 0x9000);
	}
	if (ins == 0x2A && cla == 0x80 && p1 == 0x90) {
		if (!e) return answer(out, NULL, 0, 0x6985);
		hashed = curef;
		return answer(out, NULL, 0, 0x9000);
	}
	if (ins == 0x2A && p1 == 0x9E && p2 == 0x9A) {
		if (hashed < 0 || !efs[hashed].sig) return answer(out, NULL, 0, 0x6985);
		int len = efs[hashed].siglen;
		if (le && le < len) len = le;
		return answer(out, efs[hashed].sig, len, 0x9000);
	}
	if (ins == 0xC0) return answer(out, NULL, 0, 0x6F00);
	return answer(out, NULL, 0, 0x6D00);
}

static uint32_t multistring(const char *s, size_t len, void **out, uint32_t *n)
{
	memcpy(buf, s, len);
	buf[len] = 0;
	*out = buf;
	*n = (uint32_t)len + 1;
	return OK;
}

uint32_t SCardEstablishContext(void *scope, uint32_t r1, uint32_t r2, void **ctx) { *ctx = (void *)1; return OK; }
uint32_t SCardReleaseContext(void *ctx) { return ctx ? OK : E_INVALID_HANDLE; }

uint32_t SCardListReaderGroups(void *ctx, void **groups, uint32_t *n)
{
	return multistring(GROUPS, sizeof GROUPS - 1, groups, n);
}

uint32_t SCardListReaders(void *ctx, const char *groups, void **readers, uint32_t *n)
{
	if (!getenv("TM_CARD_READER")) return E_NO_READERS_AVAILABLE;
	return multistring(READERS, sizeof READERS - 1, readers, n);
}

uint32_t SCardConnect(void *ctx, const char *reader, uint32_t share, uint32_t protocols, uint32_t *card, uint32_t *protocol)
{
	char path[4096];
	if (!getenv("TM_CARD_READER") || !reader || strcmp(reader, READERS) != 0) return E_READER_UNAVAILABLE;
	if (!cardfile(path, sizeof path) || !load(path)) return E_NO_SMARTCARD;
	*card = 1;
	*protocol = 2; /* T=1 */
	return OK;
}

uint32_t SCardDisconnect(uint32_t card, uint32_t disposition)
{
	if (card != 1) return E_INVALID_HANDLE;
	unload();
	return OK;
}

uint32_t SCardTransmit(uint32_t card, void *sendPci, const unsigned char *send, uint32_t sendLen, void *recvPci, unsigned char *recv, uint32_t *recvLen)
{
	if (card != 1) return E_INVALID_HANDLE;
	*recvLen = apdu(send, sendLen, recv);
	return OK;
}

uint32_t SCardGetAttrib(uint32_t card, uint32_t attr, unsigned char *value, uint32_t *len)
{
	if (card != 1) return E_INVALID_HANDLE;
	if (attr != 0x00090303) return E_UNSUPPORTED_FEATURE; /* SCARD_ATTR_ATR_STRING */
	if (value) memcpy(value, ATR, sizeof ATR);
	*len = sizeof ATR;
	return OK;
}
