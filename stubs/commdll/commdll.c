/*
 * Stand-in for the serial driver commdll.dll (not to be had here); not the real driver.
 * Built by RALNONO_Integrator.csproj with gcc into the output folder as libcommdll.so, which
 * Mono loads for [DllImport("commdll.dll")]. It exports the functions SensorModbus imports and,
 * instead of talking Modbus over a COM port, carries each request as Modbus TCP to the
 * controller stand-in at the address in COMMDLL_CONTROLLER ("127.0.0.1:502"); InitPort fails
 * when that variable is not set. GetLastPortModbusError gives the exception code of the last
 * answer, 0 after a timeout or a lost connection.
 */
#include <arpa/inet.h>
#include <netinet/in.h>
#include <stdint.h>
#include <stdlib.h>
#include <string.h>
#include <sys/socket.h>
#include <sys/time.h>
#include <unistd.h>

static int sock = -1;
static int last_error;
static uint16_t transaction;

static int read_all(uint8_t *buf, int count)
{
    int done = 0;
    while (done < count) {
        ssize_t n = recv(sock, buf + done, count - done, 0);
        if (n <= 0)
            return 0;
        done += n;
    }
    return 1;
}

/* Sends one request PDU and reads the answer PDU into answer; 1 on a normal answer. */
static int transact(uint16_t unit, const uint8_t *pdu, int pdu_len, uint8_t *answer)
{
    uint8_t frame[7 + 260], header[7];
    int len;

    last_error = 0;
    if (sock < 0)
        return 0;
    transaction++;
    frame[0] = transaction >> 8;
    frame[1] = transaction & 0xFF;
    frame[2] = frame[3] = 0;
    frame[4] = (pdu_len + 1) >> 8;
    frame[5] = (pdu_len + 1) & 0xFF;
    frame[6] = (uint8_t)unit;
    memcpy(frame + 7, pdu, pdu_len);
    if (send(sock, frame, 7 + pdu_len, MSG_NOSIGNAL) != 7 + pdu_len)
        return 0;
    /* Answers to earlier requests that came after their timeout are skipped. */
    do {
        if (!read_all(header, 7))
            return 0;
        len = ((header[4] << 8) | header[5]) - 1;
        if (len < 1 || len > 253 || !read_all(answer, len))
            return 0;
    } while (header[0] != frame[0] || header[1] != frame[1]);
    if (answer[0] & 0x80) {
        last_error = answer[1];
        return 0;
    }
    return 1;
}

static int read_request(uint16_t addr, uint16_t type, uint16_t start, uint16_t qty, uint8_t *answer)
{
    uint8_t pdu[5] = { (uint8_t)type, start >> 8, start & 0xFF, qty >> 8, qty & 0xFF };
    return transact(addr, pdu, 5, answer);
}

int InitPort(const char *port_name)
{
    const char *target = getenv("COMMDLL_CONTROLLER");
    char host[64];
    const char *colon;
    struct sockaddr_in sa;
    struct timeval tv = { 1, 0 };

    (void)port_name;
    if (target == NULL || (colon = strchr(target, ':')) == NULL || colon - target >= (int)sizeof(host))
        return 0;
    memcpy(host, target, colon - target);
    host[colon - target] = 0;
    memset(&sa, 0, sizeof(sa));
    sa.sin_family = AF_INET;
    sa.sin_port = htons((uint16_t)atoi(colon + 1));
    if (inet_pton(AF_INET, host, &sa.sin_addr) != 1)
        return 0;
    if (sock >= 0)
        close(sock);
    sock = socket(AF_INET, SOCK_STREAM, 0);
    setsockopt(sock, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof(tv));
    if (connect(sock, (struct sockaddr *)&sa, sizeof(sa)) != 0) {
        close(sock);
        sock = -1;
        return 0;
    }
    return 1;
}

int SetPortBaudRate(int baud)
{
    (void)baud;
    return sock >= 0;
}

/* Only the total read timeout is used, as the socket's receive timeout. */
int SetPortTimeouts(int readIntervalTimeout, int readTotalTimeoutMultiplier, int readTotalTimeoutConstant,
                    int writeTotalTimeoutMultiplier, int writeTotalTimeoutConstant)
{
    struct timeval tv = { readTotalTimeoutConstant / 1000, (readTotalTimeoutConstant % 1000) * 1000 };

    (void)readIntervalTimeout; (void)readTotalTimeoutMultiplier;
    (void)writeTotalTimeoutMultiplier; (void)writeTotalTimeoutConstant;
    return sock >= 0 && setsockopt(sock, SOL_SOCKET, SO_RCVTIMEO, &tv, sizeof(tv)) == 0;
}

void PortClose(void)
{
    if (sock >= 0)
        close(sock);
    sock = -1;
}

int GetPortModbusRegisters(uint16_t addr, uint16_t type, uint16_t start, uint16_t qty, int16_t *result)
{
    uint8_t answer[256];
    int i;

    if (!read_request(addr, type, start, qty, answer))
        return 0;
    for (i = 0; i < qty; i++)
        result[i] = (int16_t)((answer[2 + 2 * i] << 8) | answer[3 + 2 * i]);
    return 1;
}

/* One coil per element of result. */
int GetPortModbusCoils(uint16_t addr, uint16_t type, uint16_t start, uint16_t qty, int16_t *result)
{
    uint8_t answer[256];
    int i;

    if (!read_request(addr, type, start, qty, answer))
        return 0;
    for (i = 0; i < qty; i++)
        result[i] = (answer[2 + i / 8] >> (i % 8)) & 1;
    return 1;
}

int SetPortModbusRegisters(uint16_t addr, uint16_t offset, uint16_t cnt, int16_t *data)
{
    uint8_t pdu[6 + 250], answer[256];
    int i;

    if (cnt > 123)
        return 0;
    pdu[0] = 16;
    pdu[1] = offset >> 8;
    pdu[2] = offset & 0xFF;
    pdu[3] = cnt >> 8;
    pdu[4] = cnt & 0xFF;
    pdu[5] = (uint8_t)(2 * cnt);
    for (i = 0; i < cnt; i++) {
        pdu[6 + 2 * i] = (uint16_t)data[i] >> 8;
        pdu[7 + 2 * i] = data[i] & 0xFF;
    }
    return transact(addr, pdu, 6 + 2 * cnt, answer);
}

int SetPortModbusRegister(uint16_t addr, uint16_t offset, int16_t data)
{
    return SetPortModbusRegisters(addr, offset, 1, &data);
}

/* data is 0xFF00 (on) or 0 (off), as Modbus function 5 takes it. */
int SetPortModbusCoil(uint16_t addr, uint16_t offset, int16_t data)
{
    uint8_t pdu[5] = { 5, offset >> 8, offset & 0xFF, (uint16_t)data >> 8, data & 0xFF }, answer[256];
    return transact(addr, pdu, 5, answer);
}

int SetPortModbusCoils(uint16_t addr, uint16_t offset, uint16_t cnt, int16_t *data)
{
    int i;

    for (i = 0; i < cnt; i++)
        if (!SetPortModbusCoil(addr, offset + i, data[i] ? (int16_t)0xFF00 : 0))
            return 0;
    return 1;
}

int GetLastPortModbusError(void)
{
    return last_error;
}
